/*
 * Backs a page, running under an OsszevontUtalas master page, that passes a filtered set of
 * payment rows either to a transaction-creating call or to one of five printable reports.
 * Page_Load binds the grid, filter control and tab container through the master page and attaches
 * this page's handlers to the master's send and print image buttons. Both handlers take the
 * current filter text from the master's GetWhereString and stop early when
 * MegjelenesitesEllenorzese returns false. The print handler builds SQL text around that filter,
 * stores it through ServerVariables.Store and opens the matching report page in a popup window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Penzugy;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class OsszevontUtalasKP : System.Web.UI.Page
    {
        /// <summary>
        /// Set on every Page_Load by casting Page.Master, so the cast throws if the page is hosted
        /// by any other master type; all later calls go through this reference.
        /// </summary>
        private OsszevontUtalas MyMasterPage;
        
        /// <summary>
        /// Runs on every request, including postbacks, and wires the master page to this page's
        /// controls before any click handler can fire.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyMasterPage = (OsszevontUtalas)this.Page.Master;
            // The table name and key column name tell the master which data this page works on;
            // the filter control's own grid and data source are handed over with the IsPostBack
            // flag.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null,4,5);
            // Kerekit is forced on and its checkbox hidden, so the user cannot switch it off on
            // this page.
            MyMasterPage.Kerekit = true;
            MyMasterPage.GetChB_Kerekit().Visible = false;
                
            // SetControlMax runs only on the first load; on postbacks the controls keep their
            // state from view state.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // Handlers must be attached again on every request because event subscriptions are not
            // kept between postbacks; without this the master's buttons would not reach
            // AdatkuldesClick or NyomtatasKepClick.
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(this.AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(this.NyomtatasKepClick);
            MyMasterPage.Actgyermekvedelmpostazovisible = true;
        }

        /// <summary>
        /// Handles the master's send button: after the display check passes, the current filter is
        /// passed to CreateTranzakcio.
        /// </summary>
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            // A false result from the master's check ends the handler without creating anything.
            if (!MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid, false))
            {
               return ;
            }

            string where1 = Session[EgyszeruUtalas.SESSION_wherestring].ToString();

            string where = MyMasterPage.GetWhereString();

            string list = "";
            string csoport = "";
            string osszevonas = MyMasterPage.GetOsszevonasMertek(out list, out csoport);
            
            // Only the filter text and a zero are passed; the selected report type plays no part
            // here.
            MyMasterPage.CreateTranzakcio(where,0);
        }
        /// <summary>
        /// Handles the master's print button: builds a summary query, then one detail query chosen
        /// by the selected radio button, and opens the matching report in a popup.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            string where1 = Session[EgyszeruUtalas.SESSION_wherestring].ToString();

            string where = MyMasterPage.GetWhereString();

            string list = "";
            string csoport = "";
            string osszevonas = MyMasterPage.GetOsszevonasMertek(out list, out csoport);
            // The filter and grouping values are read before this check, but nothing is stored or
            // opened unless the check passes.
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false))
            {
                return;
            }

            // Single quotes are doubled because the value is placed inside a quoted SQL literal; a
            // missing selection becomes an empty string.
            string utalasTipusId = (DropDownListHivatalSzamlaszam.SelectedValue ?? "").Replace("'", "''");
            string utalasneve = Fuggvenyek.DBFuncs.getValueFromSql<string>("select P.UtaloNeve FROM PugyUtalasTipus P where PugyUtalasTipusID = '" + utalasTipusId + "'", null, "UtaloNeve", false, null, 300000);
            // The looked-up name is kept in session for the report pages opened below.
            Session[StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = utalasneve;
            
           
            string alairasok = MyMasterPage.GetAlairasok();
            // The summary counts distinct recipients and totals Kifizetendo under the same filter;
            // the signature text is embedded as a quoted literal with its quotes doubled.
            string select = "Select COUNT( distinct B.CimzettID) fo, sum(B.Kifizetendo) osszeg,N'" + (alairasok ?? "").Replace("'", "''") + "' as alairasok, 1 as osszevont from PugyTetelekWebViewFirst B where " + where;

            SqlCommand KifizetesiJegyzek = new SqlCommand();
            SqlCommand OsszesitoAdatok = new SqlCommand();
            OsszesitoAdatok.CommandText = select;
            // The summary is stored before any branch runs, so it is stored even when no radio
            // button is selected and no report opens.
            kozszolgalati.Classes.ServerVariables.Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), OsszesitoAdatok);


            // The branches are separate ifs, but SelectedIndex holds one value, so at most one
            // runs; an index of -1 runs none.
            if (this.RadioButtonListNyomtatvanyok.SelectedIndex == 0)
            {
                // GetOsszevonasMertek fills list with extra column expressions and csoport with a
                // grouping prefix that must end in a comma, because it is placed directly before
                // the fixed GROUP BY columns.
                osszevonas = this.MyMasterPage.GetOsszevonasMertek(out list, out csoport);
                // When csoport is longer than one character its trailing comma is cut off for use
                // in ORDER BY; for example "B.X," becomes "B.X". The row number restarts for each
                // EllFormaTeljesNev.
                select =
                " SELECT B.EllFormaTeljesNev,B.CimzettNevSzul+'<br/>'+B.UtalasCim as CimzettNev,isnull(B.Adoszam,'') as Adoszam, convert(VARCHAR(10), convert(int, round(sum(B.KifizetendoKerek),0)) )" + ((list.Length > 0) ? "+'<br/>'+" + list : "") + " AS Kifizetendo, '_________________________' as Alairas ," +
                "row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul" + ((csoport.Length > 1) ? "," + csoport.Substring(0, csoport.Length - 1) : "") + ") AS rank " +
                "FROM PugyTetelekWebViewFirst B " +
                "WHERE B.Kifizetendo>0 AND " + where + " " +
                "GROUP BY " + csoport +
                " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam ";


                KifizetesiJegyzek.CommandText = select;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page,"",WebIKSZ.getModulIDStat().ToString(),KifizetesiJegyzek);

                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyz.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
            if (this.RadioButtonListNyomtatvanyok.SelectedIndex == 1)
            {
                // Same grouping as the first report; the list expression becomes the EsedekesDatum
                // column, or an empty string literal when list is empty.
                select =
                "select B.EllFormaTeljesNev,B.CimzettNevSzul,B.UtalasCim, convert(VARCHAR(10), convert(int, round(sum(B.KifizetendoKerek),0))) as Kifizetendo, " + ((list.Length > 0) ? list : "''") + " as EsedekesDatum " +
                "from PugyTetelekWebViewFirst B " +
                "where B.Kifizetendo>0 and " + where + " " +
                "Group by " + csoport +
                " B.CimzettID,B.CimzettNevSzul,B.UtalasCim,B.EllFormaTeljesNev ";

                KifizetesiJegyzek.CommandText = select;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page,"",WebIKSZ.getModulIDStat().ToString(),KifizetesiJegyzek);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyzTom.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }
            if (this.RadioButtonListNyomtatvanyok.SelectedIndex == 2)
            {

                // Each column counts notes or coins by repeated division and remainder on the
                // value dbo.pugykerekit5 returns for the summed amount. For 37455: 1×20000,
                // 1×10000, 1×5000, 1×2000, 0×1000, 0×500, 2×200, 0×100, 1×50, 0×20, 0×10, 1×5.
                select =
                "select B.EllFormaTeljesNev,B.CimzettNevSzul,convert(VARCHAR(10), convert(int, round(sum(B.Kifizetendo),0))) as Kifizetendo," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) / 20000 as C20000," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 / 10000 as C10000," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 / 5000 as C5000," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 / 2000 as C2000," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 / 1000 as C1000," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 / 500 as C500," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 / 200 as C200," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 / 100 as C100," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 / 50 as C50," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 / 20 as C20," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 % 20 / 10 as C10," +
                "cast(dbo.pugykerekit5(Sum(B.Kifizetendo),getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 % 20 % 10 / 5 as C5 " +
                "from PugyTetelekWebViewFirst B " +
                "where B.Kifizetendo>0 and " + where + " " +
                "Group by " + csoport +
                " B.CimzettID,B.CimzettNevSzul,B.EllFormaTeljesNev ";

                KifizetesiJegyzek.CommandText = select;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), KifizetesiJegyzek);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_CimletJegyzek.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }

            if (this.RadioButtonListNyomtatvanyok.SelectedIndex == 3)
            {
                // The inner query breaks down each recipient's total separately for each
                // Jogcimteljesnev and month of EsedekesDatum, and the outer query adds those
                // counts per EllFormaTeljesNev. csoport is not used in this branch.
                select =
                 @"SELECT X.EllFormaTeljesNev,'' CimzettNev, convert(VARCHAR(10), convert(int, round(sum(X.Kifizetendo),0)) ) as Kifizetendo,
SUM(X.C20000) C20000, SUM(X.C10000) C10000, SUM(X.C5000) C5000,SUM(X.C2000) C2000,SUM(X.C1000) C1000,SUM(X.C500) C500,
SUM(X.C200) C200, SUM(X.C100) C100, SUM(X.C50) C50,SUM(X.C20) C20,SUM(X.C10) C10, SUM(X.C5) C5
FROM (
SELECT B.EllFormaTeljesNev, B.CimzettNev, round(sum(B.Kifizetendo), 0) as Kifizetendo,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) / 20000 as C20000,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 / 10000 as C10000,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 / 5000 as C5000,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 / 2000 as C2000,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 / 1000 as C1000,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 / 500 as C500,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 / 200 as C200,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 / 100 as C100,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 / 50 as C50,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 / 20 as C20,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 % 20 / 10 as C10,
cast(dbo.pugykerekit5(Sum(B.Kifizetendo), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 % 20 % 10 / 5 as C5
from PugyTetelekWEBCimletView B
where B.Kifizetendo>0 and " + where + @" 
Group by B.Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum), B.CimzettID,B.CimzettNev,B.EllFormaTeljesNev
) AS X
Group by X.EllFormaTeljesNev";
                KifizetesiJegyzek.CommandText = select;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), KifizetesiJegyzek);
                // This report also gets the raw filter and the signature text stored as a string
                // array.
                kozszolgalati.Classes.ServerVariables.Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), new string[] { where, alairasok });
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_CimletJegyzekOssz.aspx?MODAL=1", 800, 670, '1', '0', '0', true);
            }

            if (this.RadioButtonListNyomtatvanyok.SelectedIndex == 4)
            {
                // The filter is written against alias B, so every "B." in it is rewritten to
                // "ossz." for the per-recipient total subquery and to "P." for the outer query;
                // the filter must use the B. prefix for this to work.
                select =
                    @"SELECT P.CimzettUgyfelNev, Y.SzulIdo kepvszul, T.TelepulesNev, P.UtalasOsszeg, Y.AnyjaNeve, P.UgyfelNev, C.SzulIdo, P.CimzettUgyfelID,
row_number() over ( PARTITION BY P.CimzettUgyfelNev, P.SzulIdo
ORDER BY P.CimzettUgyfelNev, P.SzulIdo, P.UgyfelNev, C.SzulIdo) AS rank,
'________________' AS Atvevo,	
'________________' AS Azon,
P.UtalasCim ,
(SELECT SUM(UtalasOsszeg) FROM PugyTetelekView ossz WHERE ossz.CimzettUgyfelID=P.CimzettUgyfelID AND " + where.Replace("B.","ossz.") +
                    @" ) szumm,EsedekesDatum
FROM PugyTetelekView P
INNER JOIN szeugyfel C ON (C.ugyfelid = P.Ugyfelid)
INNER JOIN szeugyfel Y ON (Y.ugyfelid = P.CimzettUgyfelID)
LEFT OUTER JOIN CimTelepules T ON (T.TelepulesID = P.SzulHely)
WHERE " + where.Replace("B.","P.") ;
                KifizetesiJegyzek.CommandText = select;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), KifizetesiJegyzek);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/AtadasAtveteliJegyzek.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }



    }
}
