/*
 * Builds the SQL for the PugyPenzugyBontas rows and exports them, prints a summary report and
 * starts the sending step, all driven by buttons that live on the master page. Every request binds
 * the master page's grid and filter, sets first-load defaults and re-attaches the click handlers.
 * The handlers read shared state from the master page: the date range, the rounding and file-type
 * choices, the WHERE text and the newSelect wrapper. They then hand a DataTable to ExcelFunctions.
 * Some exports have a change-report mode that groups rows in memory and keeps only those that pass
 * a month test. A cookie carries the chosen TextBoxInPairsCsopMegB value from one visit to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.UserControls;
using System.Web;
using BelneDex;
using kozszolgalati.pages.reg;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Penzugy.report;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class JarasEgyszeruGIRO : System.Web.UI.Page
    {
        /// <summary>
        /// Cookie name under which ButtonOK_Click saves the chosen TextBoxInPairsCsopMegB value and
        /// Page_Init reads it back.
        /// </summary>
        public static readonly string CSOPMEGB = "CSOPMEGB";
        /// <summary>
        /// Sub-key inside that cookie. Its value has the form id|text, which is split on the bar
        /// when it is read back.
        /// </summary>
        public static readonly string CSOPMEGB2 = "CSOPMEGB2";
        /// <summary>
        /// Assigned at the start of every Page_Load. Page_Init runs before that, so Page_Init must
        /// not use it.
        /// </summary>
        private JarasEgyszUtalas MyMasterPage;
        /// <summary>
        /// Refills TextBoxInPairsCsopMegB from the cookie on the first request only. A postback
        /// keeps whatever the control already holds.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Request.Cookies returns null for a missing cookie, so the null check avoids
                    // indexing a sub-key on nothing. A cookie without the sub-key yields null,
                    // which the next check skips.
                    string temp = Request.Cookies[CSOPMEGB]!=null?Request.Cookies[CSOPMEGB][CSOPMEGB2]:null;
                    if (!string.IsNullOrEmpty(temp))
                    {
                        // A value such as "17|abc" gives TextId "17" and Text "abc". A value with
                        // no bar gives a one-element array. Reading csopmegb[1] then throws, and
                        // the empty catch leaves the control as it was.
                        string[] csopmegb = temp.Split('|');
                        TextBoxInPairsCsopMegB.TextId = csopmegb[0];
                        ((TextBox)TextBoxInPairsCsopMegB).Text = csopmegb[1];
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Runs on every request. It binds the master page's shared grid setup, sets defaults on
        /// the first load, and wires every master-page button to a handler here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws if this page is placed under a master page of any other type. Every
            // handler below depends on MyMasterPage being set here.
            MyMasterPage = (JarasEgyszUtalas)Page.Master;
            Control_Functions.setKotelezo(LabelHivatalSzamlaszam, LabelCsopMegB);

            // Passes the grid, filter control, tab container, data panel, the table name
            // PugyPenzugyBontas with its key PugyBontasID, and the postback flag to the master
            // page. This runs on postbacks too, so the shared setup is in place before any click
            // handler fires.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok
                , "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, false);

            string location_name = Reg.getCurrentReg(Page).getLocation_name();
            // Defaults are written only on the first load, so later postbacks keep the user's
            // edits.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Both date boxes start at today's date in yyyy.MM.dd. This is the same dotted
                // form as the date literals in the SQL of this page.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
                InputDateEloallitasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
                // Preselects the third entry. The index itself, not the text, is what
                // kozlemenyUpdate later receives.
                DropDownListKozlemeny1.SelectedIndex = 2;

                TextBoxKTK.Visible = LabelKTK.Visible = true;
                // The location name is uppercased, so "Wellatia" matches "WELLATIA" and shows both
                // export panels. "Valnoria" shows only the first, "Cymero" only the second.
                if(new string[] { "WELLATIA","VALNORIA" }.Contains(location_name.ToUpper()))
                    MyMasterPage.PanelExcelExportHivVALNORIA.Visible = true;
                if (new string[] { "WELLATIA", "CYMERO" }.Contains(location_name.ToUpper()))
                    MyMasterPage.PanelExcelExportHivMELDANIX.Visible = true;
            }

            // The popup is initialised on every request, because its OK button must be attached
            // again before the postback event fires.
            PopupCsoportosMegb.myInit(BrowseButtonCsopMegB, "PugyCsoportosMegbizasJogcime", TextBoxInPairsCsopMegB, null
                , MyMasterPage.PanelBasicData, MyMasterPage.PanelButtonsD);
            // Web Forms does not keep event subscriptions between requests, so every handler is
            // attached again on each load, postbacks included. Page_Load runs before postback
            // events are raised, which is why the clicked button's handler is in place in time.
            PopupCsoportosMegb.ButtonOK.Click += ButtonOK_Click;
            MyMasterPage.ButtonAdatkuldes.Click += AdatkuldesClick;
            MyMasterPage.ButtonNyomtatasKep.Click += NyomtatasKepClick;
            MyMasterPage.ButtonExcelExport.Click += KozpontiEgyszeruGIRO_Click;
            MyMasterPage.ButtonExcelExport_Ap.Click += KozpontiEgyszeruGIRO_Ap_Click;
            MyMasterPage.ButtonExcelExport_Gyod.Click += KozpontiEgyszeruGIRO_Gyod_Click;
            MyMasterPage.ButtonExcelExport_Id.Click += KozpontiEgyszeruGIRO_Id_Click;
            MyMasterPage.ButtonExcelExport_Gy.Click += KozpontiEgyszeruGIRO_Gy_Click;
            MyMasterPage.ButtonExcelExport_Oth.Click += KozpontiEgyszeruGIRO_Ot_Click;
            MyMasterPage.ButtonExcelExport_Fht.Click += KozpontiEgyszeruGIRO_Fht_Click;
            MyMasterPage.ButtonQuestionListOk.Click += ButtonQuestionOk_Click;
            MyMasterPage.ButtonQuestionFinishOk.Click += ButtonQuestionFinishOk_Click;
            MyMasterPage.ButtonExcelApolasiValtozasJelento.Click += ButtonExcelApolasiValtozasJelento_Click;
            MyMasterPage.ButtonExcelGyodValtozasJelento.Click += ButtonExcelGyodValtozasJelento_Click;
            
        }

        /// <summary>
        /// Saves the current TextBoxInPairsCsopMegB pair as id|text so that Page_Init can restore
        /// it on a later visit.
        /// </summary>
        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            // With an empty text the cookie is left untouched, so the previously saved pair stays.
            if (((TextBox)TextBoxInPairsCsopMegB).Text.Length > 0)
            {
                Response.Cookies[CSOPMEGB][CSOPMEGB2] = TextBoxInPairsCsopMegB.TextId + "|" + ((TextBox)TextBoxInPairsCsopMegB).Text;
                // A DateTime.MaxValue expiry keeps the cookie in the browser for as long as the
                // browser allows.
                Response.Cookies[CSOPMEGB].Expires = DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Exports the filtered view rows with name, account number, FelvUgyiratszam, rounded
        /// amount, joined message texts and the KTK text. The result goes to a per-user temp file
        /// in the chosen format.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Click(object sender, ImageClickEventArgs e)
        {
            // Two nested formats build this query. The inner one puts either the
            // name-and-birth-date suffix (when CheckEllatasbanReszesul is set) or '' into the
            // CASE, and rows with BontasJogcimID 12 never get it. The outer one fills '{0}' AS KTK
            // with the text box value, with each ' doubled so the literal stays closed.
            string sql = String.Format("SELECT "
            + String.Format(" UPPER(ISNULL(B.CimzettNev,''))+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END AS CimzettNev" ,
            MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+B.UgyfelNev+', '+dbo.LongYearMonthDay2(SzulIdo)+')'" : "''")
            + ",REPLACE(CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam"
            + ",FelvUgyiratszam\r\n                  "
            + ",CAST(ROUND(" + (MyMasterPage.Kerekit ? "KifizetendoKerek" : "Kifizetendo") + ",0) AS INT) AS " +
            "KifizetendoKerek,RTRIM(ISNULL(Kozlemeny1,'')+' '+ISNULL(Kozlemeny2,'')+' '+ISNULL(Kozlemeny3,'')) AS kozl,'{0}' AS KTK " +
            "FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true),TextBoxKTK.Text.Replace("'", "''"));

            SqlDataSource dataSource = new SqlDataSource();
            dataSource.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            dataSource.SelectCommand = sql;
            // newSelect turns the single-source query into the one actually run. ORDER BY is
            // appended outside that result, so it sorts the final rows by CimzettNev.
            sql = MyMasterPage.newSelect(dataSource, false, false).SelectCommand + " ORDER BY CimzettNev";
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // Runs on the same open connection, before the export query, with the three
                // selected message indexes.
                MyMasterPage.kozlemenyUpdate(con, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);

                if (sql != null)
                {
                    string strSQL = string.Format(sql);

                    var filetype = "xls";
                    // File type codes: "0" and "2" give xls, "1" gives Csv, "3" gives xlsx. Any
                    // other value keeps the xls default.
                    switch (MyMasterPage.TextFileType)
                    {
                        case "0":
                            filetype = "xls";
                            break;
                        case "1":
                            filetype = "Csv";
                            break;
                        case "2":
                            filetype = "xls";
                            break;
                        case "3":
                            filetype = "xlsx";
                            break;
                    }
                    // The name depends only on the user, so each export by the same user replaces
                    // that user's previous temp file of the same type.
                    string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                    string filenameWithEx = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), filetype);
                    // Physical path under the application root and the DIR_TEMP folder, used for
                    // writing the file. The ~/ form below is the address for the browser.
                    string realfilenamefullpath = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filenameWithEx);
                    string realfilenameWeb = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, filenameWithEx);

                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL);

                    try
                    {
                        // A null or empty result writes nothing and shows no message.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The six headers follow the SELECT order: name, account, identifier,
                            // amount, message, KTK.
                            string[] columnnames = { "Jogosult neve", "Jogosult számlaszáma", "Jogosult azonosítója"
                                        , "Összeg","Közlemény", "KTK" };
                            ExcelFunctions.CellType[] columntypes = 
                                        {   ExcelFunctions.CellType.Str
                                            ,ExcelFunctions.CellType.Str
                                            ,ExcelFunctions.CellType.Str
                                            ,ExcelFunctions.CellType.Int
                                            ,ExcelFunctions.CellType.Str
                                            ,ExcelFunctions.CellType.Str
                                        };
                            // Code "1" passes explicit cell types, so the amount is written as a
                            // number. Code "0" lets exportAndSave decide the types. "2", "3" and
                            // unknown codes go through Sql2Xls with the extension chosen above.
                            if (MyMasterPage.TextFileType.Equals("1"))
                            {
                                ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                                    , new ExcelFunctions.ExcelInfo(columnnames, dt, columntypes));
                            }
                            else if (MyMasterPage.TextFileType.Equals("0"))
                            {
                                ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                                    , new ExcelFunctions.ExcelInfo(columnnames, dt));
                            }
                            else
                            {
                                ExcelFunctions.Sql2Xls(Page, dt, filename, "." + filetype, columnnames, MyMasterPage.ExcelHyperLink, 2, "ures");
                            }
                        }
                    }
                    catch (System.InvalidOperationException)
                    {
                        MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }
            }

        }

        /// <summary>
        /// Runs the change-report form of excelApolasi, which requires the date range to lie within
        /// one month.
        /// </summary>
        private void ButtonExcelApolasiValtozasJelento_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // isSameMonth is read inside the try. A missing or unparsable date surfaces as
                // ArgumentNullException or FormatException and is reported as a bad range.
                if (MyMasterPage.DatumEsedekesseg.isSameMonth)
                {
                    excelApolasi(true);
                }
                else { MyMasterPage.MasterPage.setLBLMessage("Változásjelentésnél az időintervallum egy hónap", false); }
            }
            catch (ArgumentNullException)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (FormatException)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (Exception ex)
            {
                // Any other failure is shown only to admins. Other users see no message at all.
                if (MyMasterPage.MyMasterPage.IsAdmin)
                {
                    MyMasterPage.MasterPage.setLBLMessage(ex.Message, false);
                }
            }
        }

        /// <summary>
        /// Same checks and messages as the handler above, but it runs the change-report form of
        /// excelGyod.
        /// </summary>
        private void ButtonExcelGyodValtozasJelento_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                if (MyMasterPage.DatumEsedekesseg.isSameMonth)
                {
                    excelGyod(true);
                }
                else { MyMasterPage.MasterPage.setLBLMessage("Változásjelentésnél az időintervallum egy hónap", false); }
            }
            catch (ArgumentNullException)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (FormatException)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (Exception ex)
            {
                if (MyMasterPage.MyMasterPage.IsAdmin)
                {
                    MyMasterPage.MasterPage.setLBLMessage(ex.Message, false);
                }
            }
        }        

        /// <summary>
        /// Plain (non-change) export of excelApolasi for the current range.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Ap_Click(object sender, ImageClickEventArgs e)
        {
            excelApolasi();
        }

        private void KozpontiEgyszeruGIRO_Gyod_Click(object sender, ImageClickEventArgs e)
        {
            excelGyod();
        }

        /// <summary>
        /// The id list is placed inside IN ({3}), so "2101" gives IN (2101).
        /// </summary>
        private void KozpontiEgyszeruGIRO_Id_Click(object sender, ImageClickEventArgs e)
        {
            excelHiv("2101");
        }

        /// <summary>
        /// A comma list works as several values: "2116,2200" gives IN (2116,2200). It also matches
        /// its own case in excelHiv's column switch.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Fht_Click(object sender, ImageClickEventArgs e)
        {
            excelHiv("2116,2200");
        }

        /// <summary>
        /// Exports the EllFormaID 2104 rows with address, tax, birth and date columns. In
        /// change-report mode it first collapses and filters rows in memory, then drops helper
        /// columns. It fixes the headers and writes the file the same way as the other exports.
        /// </summary>
        public void excelApolasi(bool valtozasjelento = false)
        {
            // This fragment contains '{1}' and '{2}'. It is concatenated into the format string
            // before string.Format runs, so those placeholders get the same range dates as the
            // rest of the query. The CASE yields 'igen' when the top IsSameInterval result is
            // nonzero, and 'nem' otherwise or when nothing is found.
            string str_valtozas = "\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                  ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
            // The change report looks back one extra month: a range starting on day D of a month
            // uses day D of the previous month as its {1}.
            DateTime kezdet = MyMasterPage.DatumEsedekesseg.DateFrom.AddMonths(-1);
            string strKezdet = Extensions.ToStr(kezdet, true);
            // Format arguments: {1} is the look-back start in change mode and the picker's From
            // value otherwise; {2} is the To value; {3} is "2104". {4} adds the unpaid filter
            // (UtalasDatum IS NULL AND Fizetve='N') only outside change mode, so the change report
            // also sees rows that are already paid.
            string sql = string.Format("SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),'')) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') ELSE NULL END AS HazSzam" +
                ",CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END  AS CimzettSzamlaSzam," +
                "(CASE WHEN F.megszunt=1 AND F.MegszUgyiratszam IS NOT NULL THEN F.MegszUgyiratszam WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul" +
                (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") +
                " AS " +
                "KifizetendoKerek" + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") +
                " AS " +
                "KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl," +
                "CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n                        ,102)\r\n                         AS tartam"
                + str_valtozas
                + ",LeanykoriNev,AnyjaNeve,TAJSzam,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'') AS SzulHely,ISNULL((SELECT TOP 1 \r\n                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+\r\n                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') \r\n                                FROM SzeUgyfelCim BB\r\n                                LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID\r\n                                LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID\r\n                                WHERE UgyfelID=Ugy.UgyfelID AND (CimTipusID=1 OR CimTipusID=13)),'') AS Lakcim" +
                "\r\n                    , CONVERT(VARCHAR(10),F.FolyositasDatum,102) AS FolyositasDatum" +
                "                    ,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(\r\n                                dbo.MaxDate(F.FolyositasDatum\r\n                                    ,ISNULL(Esedekesdatum,'1900.01.01')\r\n                                )\r\n                                ,ISNULL(\r\n                                    (SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01')\r\n                            )\r\n                        ,102) AS begindate" +
                "\r\n                    ,P.FelvetelID" +
                "\r\n                    ,(SELECT COUNT(*) " +
                "\r\n                      FROM PugyPenzugy PP " +
                "\r\n                      WHERE PP.FelvetelID=P.FelvetelID AND PP.UtalasDatum IS NULL AND PP.Fizetve='N' AND PP.Esedekesdatum BETWEEN '{1}' AND '{2}' AND PP.UtalasOsszeg>0) AS tetdb" +
                "\r\n                    ,CONVERT(VARCHAR(10),F.JogosultsagVege,102) AS JogosultsagVege" +
                "\r\n                    ,CONVERT(VARCHAR(10),F.MegszunesDatuma,102) AS MegszunesDatuma,F.ModifyDate AS Modositasdatuma" +
                ",F.Tertimegjegy AS FelsoMegjegyzes,F.Terti2megjegy AS AlsoMegjegyzes FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam\r\n                           FROM PugyPenzugyBontas\r\n                           WHERE {4} Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID " +
                "LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID" +
                " INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID" +
                " LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID" +
                " LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" +
                " LEFT OUTER JOIN Szeugyfel AS Ugy ON ISNULL(B.CimzettUgyfelID,F.UgyfelID)=Ugy.UgyfelID" +
                " INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID" +
                " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID" +
                " WHERE F.EllFormaID IN ({3}) AND dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0", TextBoxKTK.Text, valtozasjelento ? strKezdet : MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue(), "2104", valtozasjelento ? "" : "UtalasDatum IS NULL AND Fizetve='N' AND");

            // No case for "0" here, but it falls to the same xls default as "2".
            var filetype = "xls";
            switch (MyMasterPage.TextFileType)
            {
                case "1":
                    filetype = "Csv";
                    break;
                case "2":
                    filetype = "xls";
                    break;
                case "3":
                    filetype = "xlsx";
                    break;
            }
            string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string filenameWithEx = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), filetype);
            string realfilenamefullpath = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filenameWithEx);
            string realfilenameWeb = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, filenameWithEx);

            // The " AS VanLevonas" marker and flags are passed to selectAllDataBase. The
            // change-mode flag is passed straight through.
            DataTable dt = MyMasterPage.selectAllDataBase(sql, " AS VanLevonas", true, true, valtozasjelento);

            // Only admins get the rows sorted by CimzettNev before export. Other users get
            // selectAllDataBase's order.
            if (dt != null && dt.Rows.Count > 0 && MyMasterPage.MyMasterPage.IsAdmin)
            {
                dt.DefaultView.Sort = "CimzettNev";
                dt = dt.DefaultView.ToTable();
            }
            // A null dt throws at Clone, and the catch below turns that into no export.
            if (valtozasjelento)
            {
                try
                {
                    // Grouping target: same schema as dt plus an int darab column for the group
                    // size.
                    DataTable dt_gorup = dt.Clone();
                    dt_gorup.Columns.Add("darab", typeof(int));
                    // Collapses rows that agree on every column except begindate. Text is compared
                    // after TrimEnd, and both amounts as whole numbers, so 1500.7 and 1500 fall
                    // together. Max keeps the latest begindate, which works on strings because
                    // yyyy.MM.dd sorts by date. The indexes count on the row holding one column
                    // more than the SELECT lists, right after VanLevonas, the marker passed in:
                    // begindate is 19, FelvetelID 20, tetdb 21, JogosultsagVege 22.
                    var resulstep1 = from item in dt.AsEnumerable()
                                     group item by new
                                     {
                                         Field0 = item[0].ToString().TrimEnd()
                                        ,Field1 = item[1].ToString().TrimEnd()
                                        ,Field2 = item[2].ToString().TrimEnd()
                                        ,Field3 = item[3].ToString().TrimEnd()
                                        ,Field4 = item[4].ToString().TrimEnd()
                                        ,Field5 = item[5].ToString().TrimEnd()
                                        ,Field6 = item[6].ToString().TrimEnd()
                                        ,Field7 = Convert.ToInt32(Math.Truncate(Convert.ToDouble(item[7])))
                                        ,Field8 = Convert.ToInt32(item[8].ToString())
                                        ,Field9 = item[9].ToString().TrimEnd()
                                        ,Field10 = item[10].ToString().TrimEnd()
                                        ,Field11 = item[11].ToString().TrimEnd()
                                        ,Field12 = item[12].ToString().TrimEnd()
                                        ,Field13 = item[13].ToString().TrimEnd()
                                        ,Field14 = item[14].ToString().TrimEnd()
                                        ,Field15 = item[15].ToString().TrimEnd()
                                        ,Field16 = item[16].ToString().TrimEnd()
                                        ,Field17 = item[17].ToString().TrimEnd()
                                        ,Field18 = item[18].ToString().TrimEnd()
                                        ,Field19 = item[20].ToString().TrimEnd()
                                        ,Field20 = item[21].ToString().TrimEnd()
                                        ,Field21 = item[22].ToString().TrimEnd()
                                        ,Field22 = item[23].ToString().TrimEnd()
                                        ,Field23 = item[24].ToString().TrimEnd()
                                        ,Field24 = item[25].ToString().TrimEnd()
                                        ,Field25 = item[26].ToString().TrimEnd()
                                     }
                                        into grp
                                     select dt_gorup.LoadDataRow(new object[]{grp.Key.Field0,grp.Key.Field1,grp.Key.Field2,grp.Key.Field3
                                               ,grp.Key.Field4,grp.Key.Field5,grp.Key.Field6,grp.Key.Field7,grp.Key.Field8
                                               ,grp.Key.Field9,grp.Key.Field10,grp.Key.Field11,grp.Key.Field12,grp.Key.Field13
                                               ,grp.Key.Field14,grp.Key.Field15,grp.Key.Field16,grp.Key.Field17,grp.Key.Field18
                                               ,grp.Max(item=>item[19].ToString())
                                               ,grp.Key.Field19,grp.Key.Field20,grp.Key.Field21,grp.Key.Field22,grp.Key.Field23,grp.Key.Field24,grp.Key.Field25
                                               ,grp.Count()
                                           }, false);
                    // CopyToDataTable runs the lazy query now, so the rows still carry darab
                    // before that column is removed from dt_gorup.
                    DataTable resultAll = resulstep1.CopyToDataTable();
                    // Removing darab makes dt_gorup fit the 27-value rows built in the next query.
                    // resultAll keeps darab as its last column for the filter.
                    dt_gorup.Columns.Remove("darab");
                    // A group is kept unless it is excluded, and it can also be rescued. It is
                    // excluded when darab is 2 or more, or when begindate lies outside the To
                    // date's yyyy.MM and tetdb is nonzero (a non-number counts as -1). It is
                    // rescued when begindate lies inside that month and JogosultsagVege is set and
                    // falls in the same month. Example: darab 1, begindate outside the month,
                    // tetdb 0 → kept.
                    var result = from item in resultAll.AsEnumerable()
                                 where !(Convert.ToInt32(item[resultAll.Columns.Count - 1].ToString()) >= 2
                                      || item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0,7)) <= -1
                                     && (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) != -1 || StringFunctions.NumberFunctions.toNumber<int>(item[21].ToString(), -1) != 0))
                                      || (
                                        item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) > -1
                                        && item[22].ToString().Length > 0
                                        && (Extensions.ToDateFormat(item[19].ToString(), true).Substring(0, 7) == Extensions.ToDateFormat(item[22].ToString(), true).Substring(0, 7))
                                        )
                                 select dt_gorup.LoadDataRow(new object[]{item[0].ToString(), item[1].ToString(), item[2].ToString()
                                                                            , item[3].ToString(), item[4].ToString(),item[5].ToString()
                                                                            , item[6].ToString()
                                                                            , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 :Convert.ToInt32(item[7].ToString())
                                                                            , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 :Convert.ToInt32(item[8].ToString())
                                                                            , item[9].ToString()
                                                                            , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ?
                                                                                   string.Format("{0} - {1}", MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue())
                                                                                   : item[19].ToString()+item[10].ToString().Substring(10)
                                                                            , item[11].ToString(),item[12].ToString(),item[13].ToString()
                                                                            ,item[14].ToString(),item[15].ToString(),item[16].ToString()
                                                                            ,item[17].ToString(),item[18].ToString(),DBNull.Value,DBNull.Value,DBNull.Value
                                                                            ,item[22].ToString(),item[23].ToString(),item[24].ToString()
                                                                            ,item[25].ToString(),item[26].ToString()
                                 }, false);
                    // In the rows built above, begindate outside the To month zeroes both amounts
                    // and sets the period to "From - To" from the picker. Otherwise the period is
                    // begindate plus tartam from its tenth character: begindate B and tartam "S -
                    // E" give "B - E". The three helper columns were loaded as DBNull and are
                    // dropped here by name.
                    if (result != null && result.Count() > 0)
                    {
                        dt = result.CopyToDataTable();
                        dt.Columns.Remove("begindate");
                        dt.Columns.Remove("FelvetelID");
                        dt.Columns.Remove("tetdb");
                    }
                    else { dt = null; }
                }
                catch (Exception ex)
                {
                    // Any failure, including a null dt, ends in no export and no message.
                    dt = null;
                    var ex_mess = ex.Message;
                }
            }
            else {
                // Outside change mode FolyositasDatum is dropped as well, leaving 23 columns.
                if (dt != null)
                {
                    dt.Columns.Remove("begindate");
                    dt.Columns.Remove("FelvetelID");
                    dt.Columns.Remove("tetdb");
                    dt.Columns.Remove("FolyositasDatum");
                }
            }

            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Twenty-four headers, one per column left after the helper columns go. "Járás
                    // megnevezése" heads the extra column after VanLevonas.
                    string[] columnnames = { "Címzett neve",
                        "Adóazonosító jel","Irányítószám" ,"Rendeltetési hely","Utca házszám","Jogosult számlaszáma","Címzett azonosítója",
                        "Összeg","Bruttó", "Közlemény"
                        ,"Időszak megjelölése (tól-ig)"
                        ,"Levont nyugdíjjárulék van" ,"Járás megnevezése","Születési név","Anyja neve",
                        "TAJ", "Születési hely, idő", "Lakcím","Folyósítás kezdete"
                        , "Jogosultság vége","Folyósítás vége","Módosítás Dátuma","Megjegyzés","Megjegyzés2"};
                    if (!valtozasjelento)
                    {
                        // Outside change mode the header at index 18, "Folyósítás kezdete", goes:
                        // elements 19 to 23 shift down one place and the array shrinks from 24 to
                        // 23, matching the dropped FolyositasDatum column.
                        Array.Copy(columnnames, 19, columnnames, 18, columnnames.Length - 19);
                        Array.Resize(ref columnnames, columnnames.Length - 1);
                    }
                    if (MyMasterPage.TextFileType.Equals("1"))
                    {
                        ExcelFunctions.CellType[] columntypes = 
                                    {   
                                        ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Int
                                        ,ExcelFunctions.CellType.Int
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                    };
                        // Outside change mode the last type entry goes too, in step with the
                        // header trim above.
                        if (!valtozasjelento)
                            Array.Resize(ref columntypes, columntypes.Length - 1);
                        ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                            , new ExcelFunctions.ExcelInfo(columnnames, dt, columntypes));
                    }
                    else if (MyMasterPage.TextFileType.Equals("0"))
                    {
                        ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                            , new ExcelFunctions.ExcelInfo(columnnames, dt));
                    }
                    else
                    {
                        ExcelFunctions.Sql2Xls(Page, dt, filename, "." + filetype, columnnames, MyMasterPage.ExcelHyperLink, 2, "ures");
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
            }
        }

        /// <summary>
        /// Same query, grouping, filtering and export as excelApolasi, with EllFormaID 2117 in
        /// place of 2104. A change to either method's column order must be made in both, since the
        /// index-based grouping depends on it.
        /// </summary>
        public void excelGyod(bool valtozasjelento = false)
        {
            // The range placeholders in this fragment are filled by the string.Format below,
            // because it is concatenated into the format string first.
            string str_valtozas = "\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                  ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
            // The change report reaches back one month before DateFrom. Plain exports start at the
            // picker's From value.
            DateTime kezdet = MyMasterPage.DatumEsedekesseg.DateFrom.AddMonths(-1);
            string strKezdet = Extensions.ToStr(kezdet, true);
            // {3} is "2117". {4} is the unpaid filter outside change mode and empty inside it.
            string sql = string.Format("SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),'')) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') ELSE NULL END AS HazSzam" +
                ",CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END  AS CimzettSzamlaSzam," +
                "(CASE WHEN F.megszunt=1 AND F.MegszUgyiratszam IS NOT NULL THEN F.MegszUgyiratszam WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul" +
                (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") +
                " AS " +
                "KifizetendoKerek" + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") +
                " AS " +
                "KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl," +
                "CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n                        ,102)\r\n                         AS tartam"
                + str_valtozas
                + ",LeanykoriNev,AnyjaNeve,TAJSzam,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'') AS SzulHely,ISNULL((SELECT TOP 1 \r\n                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+\r\n                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') \r\n                                FROM SzeUgyfelCim BB\r\n                                LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID\r\n                                LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID\r\n                                WHERE UgyfelID=Ugy.UgyfelID AND (CimTipusID=1 OR CimTipusID=13)),'') AS Lakcim" +
                "\r\n                    , CONVERT(VARCHAR(10),F.FolyositasDatum,102) AS FolyositasDatum" +
                "                    ,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(\r\n                                dbo.MaxDate(F.FolyositasDatum\r\n                                    ,ISNULL(Esedekesdatum,'1900.01.01')\r\n                                )\r\n                                ,ISNULL(\r\n                                    (SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01')\r\n                            )\r\n                        ,102) AS begindate" +
                "\r\n                    ,P.FelvetelID" +
                "\r\n                    ,(SELECT COUNT(*) " +
                "\r\n                      FROM PugyPenzugy PP " +
                "\r\n                      WHERE PP.FelvetelID=P.FelvetelID AND PP.UtalasDatum IS NULL AND PP.Fizetve='N' AND PP.Esedekesdatum BETWEEN '{1}' AND '{2}' AND PP.UtalasOsszeg>0) AS tetdb" +
                "\r\n                    ,CONVERT(VARCHAR(10),F.JogosultsagVege,102) AS JogosultsagVege" +
                "\r\n                    ,CONVERT(VARCHAR(10),F.MegszunesDatuma,102) AS MegszunesDatuma,F.ModifyDate AS Modositasdatuma" +
                ",F.Tertimegjegy AS FelsoMegjegyzes,F.Terti2megjegy AS AlsoMegjegyzes FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam\r\n                           FROM PugyPenzugyBontas\r\n                           WHERE {4} Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID " +
                "LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID" +
                " INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID" +
                " LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID" +
                " LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" +
                " LEFT OUTER JOIN Szeugyfel AS Ugy ON ISNULL(B.CimzettUgyfelID,F.UgyfelID)=Ugy.UgyfelID" +
                " INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID" +
                " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID" +
                " WHERE F.EllFormaID IN ({3}) AND dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0", TextBoxKTK.Text, valtozasjelento ? strKezdet : MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue(), "2117", valtozasjelento ? "" : "UtalasDatum IS NULL AND Fizetve='N' AND");

            var filetype = "xls";
            switch (MyMasterPage.TextFileType)
            {
                case "1":
                    filetype = "Csv";
                    break;
                case "2":
                    filetype = "xls";
                    break;
                case "3":
                    filetype = "xlsx";
                    break;
            }
            string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string filenameWithEx = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), filetype);
            string realfilenamefullpath = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filenameWithEx);
            string realfilenameWeb = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, filenameWithEx);

            // Change-mode rows come back with the extra column after VanLevonas, which the indexes
            // below rely on.
            DataTable dt = MyMasterPage.selectAllDataBase(sql, " AS VanLevonas", true, true, valtozasjelento);

            if (dt != null && dt.Rows.Count > 0 && MyMasterPage.MyMasterPage.IsAdmin)
            {
                dt.DefaultView.Sort = "CimzettNev";
                dt = dt.DefaultView.ToTable();
            }
            if (valtozasjelento)
            {
                try
                {
                    // A null dt throws here and the catch turns it into no export.
                    DataTable dt_gorup = dt.Clone();
                    dt_gorup.Columns.Add("darab", typeof(int));
                    // Groups on every column except begindate (index 19). Amounts are compared as
                    // whole numbers, group sizes are counted into darab, and the latest begindate
                    // is kept by string Max.
                    var resulstep1 = from item in dt.AsEnumerable()
                                     group item by new
                                     {
                                         Field0 = item[0].ToString().TrimEnd()
                                        ,Field1 = item[1].ToString().TrimEnd()
                                        ,Field2 = item[2].ToString().TrimEnd()
                                        ,Field3 = item[3].ToString().TrimEnd()
                                        ,Field4 = item[4].ToString().TrimEnd()
                                        ,Field5 = item[5].ToString().TrimEnd()
                                        ,Field6 = item[6].ToString().TrimEnd()
                                        ,Field7 = Convert.ToInt32(Math.Truncate(Convert.ToDouble(item[7])))
                                        ,Field8 = Convert.ToInt32(item[8].ToString())
                                        ,Field9 = item[9].ToString().TrimEnd()
                                        ,Field10 = item[10].ToString().TrimEnd()
                                        ,Field11 = item[11].ToString().TrimEnd()
                                        ,Field12 = item[12].ToString().TrimEnd()
                                        ,Field13 = item[13].ToString().TrimEnd()
                                        ,Field14 = item[14].ToString().TrimEnd()
                                        ,Field15 = item[15].ToString().TrimEnd()
                                        ,Field16 = item[16].ToString().TrimEnd()
                                        ,Field17 = item[17].ToString().TrimEnd()
                                        ,Field18 = item[18].ToString().TrimEnd()
                                        ,Field19 = item[20].ToString().TrimEnd()
                                        ,Field20 = item[21].ToString().TrimEnd()
                                        ,Field21 = item[22].ToString().TrimEnd()
                                        ,Field22 = item[23].ToString().TrimEnd()
                                        ,Field23 = item[24].ToString().TrimEnd()
                                        ,Field24 = item[25].ToString().TrimEnd()
                                        ,Field25 = item[26].ToString().TrimEnd()
                                     }
                                        into grp
                                     select dt_gorup.LoadDataRow(new object[]{grp.Key.Field0,grp.Key.Field1,grp.Key.Field2,grp.Key.Field3
                                               ,grp.Key.Field4,grp.Key.Field5,grp.Key.Field6,grp.Key.Field7,grp.Key.Field8
                                               ,grp.Key.Field9,grp.Key.Field10,grp.Key.Field11,grp.Key.Field12,grp.Key.Field13
                                               ,grp.Key.Field14,grp.Key.Field15,grp.Key.Field16,grp.Key.Field17,grp.Key.Field18
                                               ,grp.Max(item=>item[19].ToString())
                                               ,grp.Key.Field19,grp.Key.Field20,grp.Key.Field21,grp.Key.Field22,grp.Key.Field23,grp.Key.Field24,grp.Key.Field25
                                               ,grp.Count()
                                           }, false);

                    // Runs the grouping before darab is removed from the shared schema.
                    DataTable resultAll = resulstep1.CopyToDataTable();
                    dt_gorup.Columns.Remove("darab");
                    // Same keep-or-rescue test as in excelApolasi, based on the To date's yyyy.MM,
                    // darab, tetdb and JogosultsagVege.
                    var result = from item in resultAll.AsEnumerable()
                                 where !(Convert.ToInt32(item[resultAll.Columns.Count - 1].ToString()) >= 2
                                      || item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) <= -1
                                     && (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) != -1 || StringFunctions.NumberFunctions.toNumber<int>(item[21].ToString(), -1) != 0))
                                      || (
                                        item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) > -1
                                        && item[22].ToString().Length > 0
                                        && (Extensions.ToDateFormat(item[19].ToString(), true).Substring(0, 7) == Extensions.ToDateFormat(item[22].ToString(), true).Substring(0, 7))
                                        )
                                 select dt_gorup.LoadDataRow(new object[]{item[0].ToString(), item[1].ToString(), item[2].ToString()
                                                                            , item[3].ToString(), item[4].ToString(),item[5].ToString()
                                                                            , item[6].ToString()
                                                                            , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 :Convert.ToInt32(item[7].ToString())
                                                                            , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 :Convert.ToInt32(item[8].ToString())
                                                                            , item[9].ToString()
                                                                            , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ?
                                                                                   string.Format("{0} - {1}", MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue())
                                                                                   : item[19].ToString() + item[10].ToString().Substring(10)
                                                                            , item[11].ToString(),item[12].ToString(),item[13].ToString()
                                                                            ,item[14].ToString(),item[15].ToString(),item[16].ToString()
                                                                            ,item[17].ToString(),item[18].ToString(),DBNull.Value,DBNull.Value,DBNull.Value
                                                                            ,item[22].ToString(),item[23].ToString(),item[24].ToString()
                                                                            ,item[25].ToString(),item[26].ToString()
                                 }, false);
                    // Outside the To month both amounts are 0 and the period is the picker range.
                    // Inside it, the period is begindate plus the end part of tartam.
                    if (result != null && result.Count() > 0)
                    {
                        dt =  result.CopyToDataTable();
                        dt.Columns.Remove("begindate");
                        dt.Columns.Remove("FelvetelID");
                        dt.Columns.Remove("tetdb");
                    }
                    else { dt = null; }
                }
                catch (Exception ex)
                {
                    // Errors are swallowed and nothing is exported.
                    dt = null;
                    var ex_mess = ex.Message;
                }
            }
            else
            {
                if (dt != null)
                {
                    dt.Columns.Remove("begindate");
                    dt.Columns.Remove("FelvetelID");
                    dt.Columns.Remove("tetdb");
                    dt.Columns.Remove("FolyositasDatum");
                }
            }
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // When changing these headers, keep them in step with the column order left
                    // after the helper columns are removed.
                    string[] columnnames = { "Címzett neve",
                        "Adóazonosító jel", "Irányítószám", "Rendeltetési hely", "Utca házszám","Jogosult számlaszáma","Címzett azonosítója",
                        "Összeg","Bruttó","Közlemény","Időszak megjelölése (tól-ig)"
                        ,"Levont nyugdíjjárulék van" ,"Járás megnevezése","Születési név","Anyja neve","TAJ", "Születési hely, idő", "Lakcím"
                        ,"Folyósítás kezdete", "Jogosultság vége","Folyósítás vége","Módosítás Dátuma","Megjegyzés","Megjegyzés2"};
                    if (!valtozasjelento)
                    {
                        // Outside change mode the "Folyósítás kezdete" header is removed by
                        // shifting the later headers down one place.
                        Array.Copy(columnnames, 19, columnnames, 18, columnnames.Length - 19);
                        Array.Resize(ref columnnames, columnnames.Length - 1);
                    }
                    if (MyMasterPage.TextFileType.Equals("1"))
                    {
                        ExcelFunctions.CellType[] columntypes = 
                                    {   
                                        ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Int
                                        ,ExcelFunctions.CellType.Int
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                    };
                        // The non-change export drops the last type entry, as excelApolasi does.
                        if (!valtozasjelento)
                            Array.Resize(ref columntypes, columntypes.Length - 1);
                        ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                            , new ExcelFunctions.ExcelInfo(columnnames, dt, columntypes));
                    }
                    else if (MyMasterPage.TextFileType.Equals("0"))
                    {
                        ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                            , new ExcelFunctions.ExcelInfo(columnnames, dt));
                    }
                    else
                    {
                        ExcelFunctions.Sql2Xls(Page, dt, filename, "." + filetype, columnnames, MyMasterPage.ExcelHyperLink, 2, "ures");
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
            }
        }

        /// <summary>
        /// Exports the simple list for the EllFormaID values given, either one id or a comma list.
        /// The extra trailing columns depend on which list is passed. In change mode it collapses
        /// identical rows and keeps only periods ending on the To date.
        /// </summary>
        private void excelHiv(string EllFormaID,bool valtozasjelento=false)
        {
            // Holds the extra columns appended after TAJ. A list that matches no case, such as
            // "1104,1204,17001", adds nothing.
            string onlyInitApolasi = "";
            switch (EllFormaID)
            {
                case "2104":
                    // The adoszam and VanLevonas columns. The '{1}' and '{2}' inside are filled by
                    // the later string.Format, because this text becomes part of the format
                    // string.
                    onlyInitApolasi = ",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                  ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas"; 
                    break;
                case "2117":
                    onlyInitApolasi = ",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                  ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    break;
                case "2101":
                    // For 2101 and 2116,2200 the column named adoszam holds "name, birth date
                    // jogán" of the person on the record when the recipient is someone else, and
                    // '' otherwise.
                    onlyInitApolasi = ",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN \r\n                            (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)\r\n                         ELSE '' END AS adoszam";
                    break;
                case "2116,2200":
                    onlyInitApolasi = ",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN \r\n                            (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)\r\n                         ELSE '' END AS adoszam";
                    break;
            }
            // Used as {1} only in change mode. The plain export starts at the picker's From value.
            DateTime kezdet = MyMasterPage.DatumEsedekesseg.DateFrom.AddMonths(-1);
            string strKezdet = Extensions.ToStr(kezdet, true);
            // Here tartam moves past a pause: one day after a pause end and one day before a pause
            // start within the range. The ISNULL defaults lie far outside any range, so MaxDate
            // and MinDate ignore them when there is no pause. {3} is the id list, so "2116,2200"
            // becomes IN (2116,2200).
            string sql = string.Format("SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),''))"+ 
                string.Format("+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END",
                    MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo) AS UgyfelNevSzul FROM SzeUgyfel Sz \r\n                                    WHERE F.UgyfelID=Sz.UgyfelID)+')'" : "''")
                + " AS CimzettNev,REPLACE(B.CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam" +
                ",F.FelvUgyiratszam" +
                (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(B.Osszeg,GetDate()) AS INT)" : ",CAST(ROUND(B.Osszeg,0) AS INT)") +
                " AS " +
                "KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                DATEADD(day,1, ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.02')))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                DATEADD(day,-1, ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.02')))\r\n                        ,102)\r\n                         AS tartam" +
                         "\r\n                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ" +
                         onlyInitApolasi + " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID WHERE F.EllFormaID IN ({3}) AND dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0", TextBoxKTK.Text, valtozasjelento ? strKezdet : MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue(), EllFormaID);

            var filetype = "xls";
            switch (MyMasterPage.TextFileType)
            {
                // "0" and "2" give xls, "1" gives Csv, "3" gives xlsx, and anything else keeps
                // xls.
                case "0":
                    filetype = "xls";
                    break;
                case "1":
                    filetype = "Csv";
                    break;
                case "2":
                    filetype = "xls";
                    break;
                case "3":
                    filetype = "xlsx";
                    break;
            }
            string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string filenameWithEx = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), filetype);
            string realfilenamefullpath = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filenameWithEx);
            string realfilenameWeb = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, filenameWithEx);

            // The last argument is false even in change mode. The rows come back with the extra
            // column after kozl, which puts tartam at index 6.
            DataTable dt = MyMasterPage.selectAllDataBase(sql, " AS kozl", true, true,false);
            if (valtozasjelento)
            {
                try
                {
                    // A null dt throws here, and the catch below turns that into no export.
                    DataTable dt_gorup = dt.Clone();
                    dt_gorup.Columns.Add("darab", typeof(int));
                    // Groups on the first nine columns, with the amount at index 3 compared as an
                    // int. The group size goes into darab.
                    var resulstep1 = from item in dt.AsEnumerable()
                                     group item by new
                                     {
                                         Field0 = item[0].ToString()
                                        ,Field1 = item[1].ToString()
                                        ,Field2 = item[2].ToString()
                                        ,Field3 = Convert.ToInt32(item[3].ToString())
                                        ,Field4 = item[4].ToString()
                                        ,Field5 = item[5].ToString()
                                        ,Field6 = item[6].ToString()
                                        ,Field7 = item[7].ToString()
                                        ,Field8 = item[8].ToString()
                                     }
                                        into grp
                                     select dt_gorup.LoadDataRow(new object[]{grp.Key.Field0,grp.Key.Field1,grp.Key.Field2
                                               ,grp.Key.Field3,grp.Key.Field4,grp.Key.Field5,grp.Key.Field6
                                               ,grp.Key.Field7,grp.Key.Field8,grp.Count()
                                           }, false);
                    // Materialises the groups before darab is removed, so the count survives in
                    // resultAll.
                    DataTable resultAll = resulstep1.CopyToDataTable();
                    dt_gorup.Columns.Remove("darab");
                     // Keeps single-row groups whose tartam contains the To date at a position
                     // above 0, that is after the start date and separator. "S - E" with E equal
                     // to To passes, a period ending elsewhere fails, and two identical rows are
                     // both dropped.
                     var result = from item in resultAll.AsEnumerable()
                                 where Convert.ToInt32(item[resultAll.Columns.Count - 1].ToString()) < 2
                                     && item[6].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue()) > 0
                                 select dt_gorup.LoadDataRow(new object[]{item[0].ToString(), item[1].ToString(), item[2].ToString()
                                                                            , Convert.ToInt32(item[3].ToString()), item[4].ToString(),item[5].ToString()
                                                                            , item[6].ToString(),item[7].ToString(),item[8].ToString()
                                 }, false);
                    if (result != null && result.Count() > 0)
                        dt = result.CopyToDataTable();
                    else { dt = null; }
                }
                catch (Exception)
                {
                    dt = null;
                }
            }
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Ten headers matching name, account, identifier, amount, kozl, the extra
                    // column, tartam, TAJ, then adoszam and VanLevonas for the lists that add
                    // them.
                    string[] columnnames = { "Jogosult neve", "Jogosult számlaszáma", "Jogosult azonosítója"
                                        , "Összeg","Közlemény", "Járás megnevezése"
                                        , "Időszak megjelölése (tól-ig)","TAJ", "Adóazonosító jel"
                                        ,"Levont nyugdíjjárulék van"};
                    // 2104 and 2117 keep all ten headers. 2101 and 2116,2200 drop to nine, and the
                    // last header is renamed "jogán" for their name-based adoszam column. Any
                    // other list, which adds no extra column, drops to eight.
                    if (EllFormaID.Equals("2104")) { columnnames[columnnames.Length - 2] = "Adóazonosító jel"; }
                    else if (EllFormaID.Equals("2117")) { columnnames[columnnames.Length - 2] = "Adóazonosító jel"; }
                    else if (EllFormaID.Equals("2101") || EllFormaID.Equals("2116,2200"))
                    {
                        Array.Resize(ref columnnames, columnnames.Length - 1);
                        columnnames[columnnames.Length - 1] = "jogán";
                    }
                    else { Array.Resize(ref columnnames, columnnames.Length - 2); }
                    if (MyMasterPage.TextFileType.Equals("1"))
                    {
                        ExcelFunctions.CellType[] columntypes = 
                                    {   
                                        ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Int
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                    };
                        // 2101 and 2116,2200 keep nine type entries. Every other list is cut to
                        // eight, matching the eight query columns a list with no extra columns
                        // returns.
                        if (EllFormaID.Equals("2101")|| EllFormaID.Equals("2116,2200"))
                        {
                            Array.Resize(ref columntypes, columntypes.Length - 1);
                        }
                        else { Array.Resize(ref columntypes, columntypes.Length - 2); }
                        ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                            , new ExcelFunctions.ExcelInfo(columnnames, dt, columntypes));
                    }
                    else if (MyMasterPage.TextFileType.Equals("0"))
                    {
                        ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                            , new ExcelFunctions.ExcelInfo(columnnames, dt));
                    }
                    else
                    {
                        ExcelFunctions.Sql2Xls(Page, dt, filename, "." + filetype, columnnames, MyMasterPage.ExcelHyperLink, 2, "ures");
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
            }
        }

        /// <summary>
        /// Exports rows for EllFormaID 1103 and 17002, one line per recipient and period. The
        /// amounts are summed and the lines counted.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Gy_Click(object sender, ImageClickEventArgs e)
        {
            // Only {1} and {2}, the picker range, are used. The unpaid filter is always part of
            // the inner selection of split rows.
            string sql = String.Format("SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),''))" +
            String.Format("+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END",
                MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo) AS UgyfelNevSzul FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)+')'" : "''")
            + " AS CimzettNev,REPLACE(B.CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam" +
            ",F.FelvUgyiratszam" +
             (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(B.Osszeg,GetDate()) AS INT)" : ",CAST(ROUND(B.Osszeg,0) AS INT)") +
            " AS " +
            "KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n                        ,102)\r\n                         AS tartam" +
            "\r\n                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID WHERE F.EllFormaID IN (1103,17002) AND dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0", TextBoxKTK.Text, MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue());
            if (sql != null)
            {
                #region 17002 gyes-gyod
                // Outer grouping: three rows with the same name, account, FelvUgyiratszam, kozl,
                // tartam, dbname and TAJ at 10000 each become one row with Kerek 30000 and db 3.
                // The inner SELECT lists no dbname, so this relies on what selectAllDataBase does
                // with the query and its " AS kozl" marker.
                string sql_db = string.Format("SELECT CimzettNev,CimzettSzamlaSzam,FelvUgyiratszam,SUM(KifizetendoKerek) AS Kerek,kozl,dbname,tartam,COUNT(*) AS db,TAJ FROM ({0}) k GROUP BY CimzettNev,CimzettSzamlaSzam,FelvUgyiratszam,kozl,tartam,dbname,TAJ", sql);
                var filetype = "xls";
                switch (MyMasterPage.TextFileType)
                {
                    case "0":
                        filetype = "xls";
                        break;
                    case "1":
                        filetype = "Csv";
                        break;
                    case "2":
                        filetype = "xls";
                        break;
                    case "3":
                        filetype = "xlsx";
                        break;
                }
                string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                string filenameWithEx = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), filetype);
                string realfilenamefullpath = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filenameWithEx);
                string realfilenameWeb = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, filenameWithEx);

                // The fourth flag is false here, unlike the excelHiv call.
                DataTable dt = MyMasterPage.selectAllDataBase(sql_db, " AS kozl", true, false,false);

                try
                {
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Nine headers in the outer SELECT order. "Gyermekek száma" heads the db
                        // count.
                        string[] columnnames = { "Jogosult neve", "Jogosult számlaszáma", "Jogosult azonosítója"
                                        , "Összeg","Közlemény", "Járás megnevezése"
                                        ,"Időszak megjelölése (tól-ig)","Gyermekek száma","TAJ"};
                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.CellType[] columntypes = 
                                    {   
                                        ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Int
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                        ,ExcelFunctions.CellType.Str
                                    };
                            ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                                , new ExcelFunctions.ExcelInfo(columnnames, dt, columntypes));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, filenameWithEx, realfilenameWeb, realfilenamefullpath
                                , new ExcelFunctions.ExcelInfo(columnnames, dt));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(Page, dt, filename, "." + filetype, columnnames, MyMasterPage.ExcelHyperLink, 2, "ures");
                        }
                    }
                }
                catch (System.InvalidOperationException)
                {
                    MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
                #endregion 17002 gyes-gyod
            }
        }

        /// <summary>
        /// Runs excelHiv for "1104,1204,17001". No switch case matches this list, so no adoszam or
        /// VanLevonas columns are added and the headers are cut to eight.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Ot_Click(object sender, ImageClickEventArgs e)
        {
            excelHiv("1104,1204,17001");
        }

        /// <summary>
        /// Saves the office-head text through the master page, then either asks for confirmation or
        /// prints straight away.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            MyMasterPage.CookiesHivatalVezeto = MyMasterPage.TextHivatalVezeto;
            // When MegjelenesitesEllenorzese returns false a question list is shown. Its OK button
            // is wired to ButtonQuestionOk_Click, which performs the same print.
            if (!MyMasterPage.MegjelenesitesEllenorzese())
            {
                MyMasterPage.ShowQuestionList();
            }
            else
            {
                nyomtatasClick();
            }
        }

        private void ButtonQuestionOk_Click(object sender, ImageClickEventArgs e)
        {
            nyomtatasClick();
        }

        /// <summary>
        /// Prepares the print. It updates the message texts, stores the utaló name in session,
        /// builds a totals command, and, only when the handover-list box is checked, builds the
        /// detail command, stores both as report parameters and opens the report window.
        /// </summary>
        private void nyomtatasClick()
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))// connect to the database
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterPage.kozlemenyUpdate(con, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);
                // Looks up UtaloNeve for the selected account type, with each ' in the value
                // doubled. An empty result, from a missing row or a NULL, falls back to the
                // logged-in user's full name.
                string UtaloNeve = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con, "SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID='" + DropDownListHivatalSzamlaszam.SelectedValue.Replace("'", "''") + "'", null, "UtaloNeve", false);
                if (UtaloNeve == "")
                {
                    Reg reg = Reg.getCurrentReg(this);
                    UtaloNeve = reg.getFullNev();
                }
                // The name goes into the session under ReportFunctions.SESSION_UTALO_NEVE for the
                // report page to read.
                SessionFunctions.putSessionStat(Page, ReportFunctions.SESSION_UTALO_NEVE, UtaloNeve);
            }
            // Read after the connection is closed. The same WHERE text feeds both the totals and
            // the detail query.
            string where = MyMasterPage.GetWhereString(true);

            SqlCommand Nyomtatashoz = new SqlCommand();

            string AlairasNev = MyMasterPage.GetAlairasok();
            string KozlemenyReszlet;
            if (GraphicalCheckBoxKozlemeny.Checked) KozlemenyReszlet = "Közlemény"; else KozlemenyReszlet = "";

            // Count and amount sum per source: KifizetendoKerek when rounding is on, otherwise
            // Kifizetendo rounded to whole units, both cast to INT.
            string sql_cim = string.Format("SELECT COUNT(*) fo, SUM(CAST({0} AS INT)) osszeg FROM PugyTetelekWebViewFirst B WHERE {1}"
                , (MyMasterPage.Kerekit ? "B.KifizetendoKerek" : "ROUND(B.Kifizetendo,0)"), where);
            SqlDataSource dataSource = new SqlDataSource();
            dataSource.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            dataSource.SelectCommand = sql_cim;
            // Third argument true. Whatever rows the wrapped query returns are added up again by
            // the outer SELECT below.
            sql_cim = MyMasterPage.newSelect(dataSource, false, true).SelectCommand;

            // Collapses the rows into one: (3, 45000) and (2, 10000) give fo 5 and osszeg 55000.
            // ISNULL counts an empty sum as 0. The signature and message labels ride along as
            // literal columns.
            string sql = string.Format("SELECT SUM(fo) fo, SUM(ISNULL(osszeg,0)) osszeg,'{1}' AS alairasok,'{2}' AS kozlemeny" +
                                       " FROM ({0}) k", sql_cim, AlairasNev, KozlemenyReszlet);
            Nyomtatashoz.CommandText = sql;

            SqlCommand atadojegyzek = new SqlCommand();
            // Without this box the totals command is built but never stored, and no report opens.
            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // With CheckJogcimenkent the form name gets the jogcim name after a <br/>, so the
                // report groups by both.
                string sql_cim2 = "SELECT B.EllFormaTeljesNev" + ((MyMasterPage.CheckJogcimenkent) ? "+'<br/>'+B.JogcimTeljesNev" + " AS EllFormaTeljesNev" : "");
                sql_cim2 += string.Format(",ISNULL(B.CimzettNevSzul,'')+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END  AS CimzettNev" +
            ", B.UtalasCim,CAST({1} AS INT) AS Kifizetendo,'HUF' AS Penznem ",
             MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+B.UgyfelNev+', '+dbo.LongYearMonthDay2(SzulIdo)+')'" : "''"
            , (MyMasterPage.Kerekit ? "B.KifizetendoKerek" : "ROUND(B.Kifizetendo,0)"));
                sql_cim2 += " ,CimzettSzamlaSzam" +
                    ", ISNULL(B.Adoszam,'') AS Adoszam" +
                    ", EsedekesDatum";
                if (!MyMasterPage.CheckJogcimenkent)
                {
                    // rank numbers rows from 1 within each form name, ordered by recipient name
                    // or, per jogcim, by jogcim then name.
                    sql_cim2 += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank";
                }
                else
                {
                    sql_cim2 += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, B.CimzettNevSzul) AS rank";
                }
                // When the message box is checked, Kozlemeny1 is followed by Kozlemeny2 and
                // Kozlemeny3, each after a <br/> only when not NULL.
                sql_cim2 += GraphicalCheckBoxKozlemeny.Checked ? ",ISNULL(B.Kozlemeny1,'')"
                        + "\r\n                        +CASE WHEN B.Kozlemeny2 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny2 END"
                        + "\r\n                        +CASE WHEN B.Kozlemeny3 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny3 END AS Kozlemeny" : "";

                sql_cim2 += " FROM PugyTetelekWebViewFirst B WHERE " + where;
                SqlDataSource dataSource2 = new SqlDataSource();
                dataSource2.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                dataSource2.SelectCommand = sql_cim2;
                sql_cim2 = MyMasterPage.newSelect(dataSource2, false, true).SelectCommand;

                atadojegyzek.CommandText = sql_cim2;

                // Stores the detail command, office-head text and totals command as
                // JarasEgyszeruRptParam under the current module id. The report page opened next
                // reads these.
                Store.storeReportParams<JarasEgyszeruRptParam>(Page, "", "" + WebIKSZ.getModulIDStat(),
                   new JarasEgyszeruRptParam(atadojegyzek, MyMasterPage.TextHivatalVezeto, Nyomtatashoz));


                // Opens the report in a 1000 by 670 modal popup.
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/JarasEgyszeruRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }

        /// <summary>
        /// Raises the async postback timeout, then either asks for confirmation or sends directly.
        /// ButtonQuestionFinishOk_Click leads to the same send.
        /// </summary>
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            ((ScriptManager)((KSZH_Future)MyMasterPage.Master.Master).MyToolkitScriptManager).AsyncPostBackTimeout = 150000;
            // When the check fails the finish question is shown. Its OK button calls the
            // parameterless AdatkuldesClick.
            if (!MyMasterPage.MegjelenesitesEllenorzese())
            {
                MyMasterPage.ShowQuestionFinish();
            }
            else
            {
                AdatkuldesClick();
            }
        }
        private void ButtonQuestionFinishOk_Click(object sender, ImageClickEventArgs e)
        {
            AdatkuldesClick();
        }
        /// <summary>
        /// Builds the ordered row query, checks the prerequisites in CreateAllomany, and creates
        /// the transaction for the current WHERE text only when those checks pass.
        /// </summary>
        protected void AdatkuldesClick()
        {
            string where = MyMasterPage.GetWhereString(true);
            string sql = "SELECT KifizetendoKerek,Kifizetendo,CimzettSzamlaSzam,CimzettID,CimzettNev,UtalasCim,Kozlemeny1,Kozlemeny2,Kozlemeny3" +
                                "\r\n                                ,EllFormaTeljesNev " +
                           "\r\n                            FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true);
            SqlDataSource dataSource = new SqlDataSource();
            dataSource.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            dataSource.SelectCommand = sql;
            // Rows are ordered by form name, then recipient, outside the newSelect result.
            sql = MyMasterPage.newSelect(dataSource, false, false).SelectCommand + " ORDER BY EllFormaTeljesNev,CimzettNev";
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))// connect to the database
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // A false result has already set the message label, so the method returns before
                // CreateTranzakcio runs.
                if (!CreateAllomany(con, sql, true)) return;
                MyMasterPage.CreateTranzakcio(con, where);

            }

        }

        /// <summary>
        /// Checks the prerequisites for sending. It returns false with a message when the
        /// PugyTechnikaiAzonosito setting is empty or the daily sequence number is missing, not an
        /// integer or below 1, and true otherwise.
        /// </summary>
        private bool CreateAllomany(SqlConnection con, string sql, bool orig)
        {
            // Reads the setting over the given connection, with "" as the default when it is
            // absent.
            string kuldo_azonosito = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(con, "PugyTechnikaiAzonosito", "");
            int napiSorszam;
            // An empty identifier stops the send, and the message directs the user to the settings
            // menu.
            if (kuldo_azonosito == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            }
            else if (!Int32.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                // "0", "-3", "abc" and an empty box all stop here. "1" and above pass.
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }


            // Same UtaloNeve lookup as in nyomtatasClick, with the same fallback to the logged-in
            // user's full name.
            string UtaloNeve = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con, "SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID='" + DropDownListHivatalSzamlaszam.SelectedValue.Replace("'", "''") + "'", null, "UtaloNeve", false);
            if (string.IsNullOrEmpty(UtaloNeve))
            {
                Reg reg = Reg.getCurrentReg(this);
                UtaloNeve = reg.getFullNev();
            }


            return true;
        }

    }
}
