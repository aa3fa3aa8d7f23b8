/*
 * Runs a cash-payment page inside the EgyszeruUtalas master page. Page_Load sets IsKirendeltseg
 * and Kerekit on the master and attaches two handlers to the master's image buttons. The send
 * handler asks the master for the current filter and creates a transaction from it. The print
 * handler builds a summary query and then one of four report queries, chosen by
 * RadioButtonListNyomtatvanyok. It stores them through Store or the session and opens the matching
 * report page in a popup. Every query reuses the where clause from GetWhereString(true) and the
 * amount column named by Kif_mezo.
 */
#region
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.WinIKSZ_Penzugy;

using AjaxControlToolkit;
using Fuggvenyek;
using System.Data.SqlClient;
#endregion

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class EgyszeruUtalasKP : Page
    {
        /// <summary>
        /// Set from Page.Master on every Page_Load; the click handlers run after Page_Load in the
        /// same request, so they can rely on it being assigned.
        /// </summary>
        EgyszeruUtalas MyMasterPage;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The direct cast means this page only works under an EgyszeruUtalas master; any other
            // master type throws InvalidCastException here.
            MyMasterPage = (EgyszeruUtalas)Page.Master;

            MyMasterPage.IsKirendeltseg = true;
            // The grid, its data source, and the PugyPenzugyBontas table with key PugyBontasID are
            // handed to the master, along with IsPostBack so it can tell a first load from a
            // postback.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");
            // Rounding is forced on and its checkbox hidden, so the user cannot switch it off on
            // this page.
            MyMasterPage.Kerekit = true;
            MyMasterPage.GetChB_Kerekit().Visible = false;
            // Handlers are attached on every request, postbacks included, because ASP.NET does not
            // keep event subscriptions between requests; attaching them only on first load would
            // leave the buttons doing nothing.
            MyMasterPage.getAdatkuldesImageButton().Click += AdatkuldesClick;
            MyMasterPage.getNyomtatasKepImageButton().Click += NyomtatasKepClick;

            // The SetControlMax call below runs on the first load only.
            if (IsPostBack)
                return;            

            MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
        }
        
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            // Nothing is created when the master's check on the grid fails.
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
                return;
            string wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            // Both handlers pass true, so sending and printing work on the same filter.
            string egyszeruwhere = MyMasterPage.GetWhereString(true);
            MyMasterPage.CreateTranzakcio(egyszeruwhere, 0);
        }

        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
                return;
            string wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string egyszeruwhere = MyMasterPage.GetWhereString(true);

            // Doubling single quotes keeps the selected value inside the SQL string literal it is
            // concatenated into; a null selection becomes an empty string.
            string utalasTipusID = (DropDownListHivatalSzamlaszam.SelectedValue ?? "").Replace("'", "''");
            string UtaloNeve = Fuggvenyek.DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = '" + utalasTipusID + "'", null, "utaloneve", false, null, 300000);

            // When the lookup gives an empty string, the signed-in user's full name from Reg is
            // used as the payer name.
            if (UtaloNeve=="")
            {
                reg.Reg currentReg = reg.Reg.getCurrentReg(this);
                UtaloNeve = currentReg.getFullNev();
            }
            // The payer name is handed to the report pages through this session key.
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNeve;
            // The signature text is embedded below as a literal column, with its single quotes
            // doubled.
            string alairasok = MyMasterPage.GetAlairasok();

            // Summary row with head count and total. For example, amounts 1200.4 and 799.7 sum to
            // 2000.1, which is rounded to 2000 and returned as the string '2000'. The column named
            // by Kif_mezo is inserted unquoted into the SQL.
            string strSQL = "Select COUNT(*) fo, convert(varchar(10), convert(int, round(sum(B."+ MyMasterPage.Kif_mezo+"),0) ) )  osszeg,'"+(alairasok ?? "").Replace("'", "''")+"' as alairasok "+
                        "FROM PugyTetelekWebViewFirst B where "+ egyszeruwhere;

            SqlCommand cmdSelect = new SqlCommand();
            cmdSelect.CommandText = strSQL;
            // Each command is passed to the master's setKirendeltseg before it is stored.
            MyMasterPage.setKirendeltseg(cmdSelect);
            Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSelect);

            // Replaced in each branch. When no radio item is selected (index -1), no branch
            // matches, so no report query is stored and no popup opens.
            SqlCommand cmdSelectJegyzek = new SqlCommand();

            // Index 0: signing list. Name, address and optional UgyfelNev are joined with HTML
            // into one CimzettNev cell. The amount is right-aligned with a Ft suffix, and a blank
            // signature line and a row number are added.
            if (RadioButtonListNyomtatvanyok.SelectedIndex == 0)
            {
                strSQL = "select B.EllFormaTeljesNev";

                // With GetJogcimenkent, JogcimTeljesNev is appended on a new line; the alias keeps
                // the column named EllFormaTeljesNev either way.
                if (MyMasterPage.GetJogcimenkent())
                    strSQL += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";

                strSQL += ",B.CimzettNevSzul+'<br/>'+";

                strSQL += "B.UtalasCim";
                
                // The nested list item shows B.UgyfelNev beneath the recipient; the quotes inside
                // the style attribute are doubled for SQL.
                if(MyMasterPage.GetKellEllatasbanReszesulo())
                    strSQL+= "+'<ul style=''margin-top:0px''><li>'+B.UgyfelNev+'</li></ul>'" ;

                strSQL += " AS CimzettNev";

                                
                // Date style 102 renders EsedekesDatum as yyyy.mm.dd. The fragment from
                // plusRowNumber begins with its own comma, so it follows the Alairas column
                // directly.
                strSQL+=",B.FelvUgyiratszam+'<br/>'+convert(VARCHAR(10),B.EsedekesDatum,102) as Ugyiratszam,   '<div align=''right''>' + convert(varchar(10), convert(int, round(B." + MyMasterPage.Kif_mezo + ",0) ) ) + ' Ft</div>' AS Kifizetendo, "+
                        "'______________________________' as Alairas "+ plusRowNumber(MyMasterPage);

                strSQL+= " FROM PugyTetelekWebViewFirst B where " + egyszeruwhere;

                cmdSelectJegyzek = new SqlCommand();
                cmdSelectJegyzek.CommandText = strSQL;
                MyMasterPage.setKirendeltseg(cmdSelectJegyzek);
                Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSelectJegyzek);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyz.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                
            }
            else if (RadioButtonListNyomtatvanyok.SelectedIndex == 1)
            {
                // Index 1: the same rows as index 0, without HTML amounts, signature column or row
                // number; address and due date are separate columns.
                strSQL = "select B.EllFormaTeljesNev";

                if (MyMasterPage.GetJogcimenkent())
                    strSQL += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";

                strSQL += ",B.CimzettNevSzul";

                if(MyMasterPage.GetKellEllatasbanReszesulo())
                    strSQL+= "+'<ul style=''margin-top:0px''><li>'+B.UgyfelNev+'</li></ul>'" ;

                strSQL += " AS CimzettNevSzul"+
                        ",B.UtalasCim,convert(VARCHAR(10), convert(int, round(B." + MyMasterPage.Kif_mezo + ",0))) as Kifizetendo"+
                        ",convert(VARCHAR(10),B.EsedekesDatum,102) as EsedekesDatum "+
                        "FROM PugyTetelekWebViewFirst B where " + egyszeruwhere;
                cmdSelectJegyzek = new SqlCommand();
                cmdSelectJegyzek.CommandText = strSQL;
                MyMasterPage.setKirendeltseg(cmdSelectJegyzek);
                Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSelectJegyzek);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyzTom.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }
            else if (RadioButtonListNyomtatvanyok.SelectedIndex == 2)
            {
                // Index 2: denomination list. Without the totals checkbox, per-item denomination
                // counts are read ready-made from PugyTetelekWEBCimletView.
                if (!GraphicalCheckBoxOsszesen.Checked)
                {
                    strSQL = "select B.EllFormaTeljesNev" +
                             ",B.CimzettNevSzul, '<div align=''right''>' + convert( VARCHAR(10), convert(int, round(B." + MyMasterPage.Kif_mezo + ",0) ) ) + ' Ft</div>' as Kifizetendo" +
                             ",B.C20000 C20000" +
                             ",B.C10000,B.C5000 C5000,B.C2000,B.C1000,B.C500 C500,B.C200,B.C100,B.C50 C50,B.C20,B.C10,B.C5 C5 " +
                             "FROM PugyTetelekWEBCimletView B where " + egyszeruwhere;
                    cmdSelectJegyzek = new SqlCommand();
                    cmdSelectJegyzek.CommandText = strSQL;
                    MyMasterPage.setKirendeltseg(cmdSelectJegyzek);
                    Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSelectJegyzek);
                    PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_CimletJegyzek.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

                }
                else
                {
                    // Totals: the inner query sums amounts per JogcimTeljesNev, month of
                    // EsedekesDatum, recipient and EllFormaTeljesNev, and rounds the sum with
                    // dbo.pugykerekit5. It then splits the result greedily from 20000 down to 5,
                    // and the outer query adds the counts per EllFormaTeljesNev. For example,
                    // 38735 gives one each of 20000, 10000, 5000, 2000, 1000, 500 and 200, none of
                    // 100 or 50, and one each of 20, 10 and 5. A remainder below 5 appears in no
                    // column. Only rows with Kifizetendo above zero are counted.
                    strSQL = "SELECT X.EllFormaTeljesNev,'' CimzettNev, '<div align=''right''>' + convert(VARCHAR(10), convert(int, round(sum(X."+ MyMasterPage.Kif_mezo+"),0)) ) + ' Ft</div>' Kifizetendo"+
                        ",SUM(X.C20000) C20000, SUM(X.C10000) C10000, SUM(X.C5000) C5000,SUM(X.C2000) C2000,SUM(X.C1000) C1000,SUM(X.C500) C500,SUM(X.C200) C200, SUM(X.C100) C100, SUM(X.C50) C50,"+
                        "SUM(X.C20) C20,SUM(X.C10) C10, SUM(X.C5) C5 FROM (SELECT B.EllFormaTeljesNev, B.CimzettNev, round(sum(B."+ MyMasterPage.Kif_mezo+"), 0) as "+ MyMasterPage.Kif_mezo+
                        ", cast(dbo.pugykerekit5(Sum(B."+ MyMasterPage.Kif_mezo+"), getdate()) as int) / 20000 as C20000, cast(dbo.pugykerekit5(Sum(B."+ MyMasterPage.Kif_mezo+"), getdate()) as int) % 20000 / 10000 as C10000, "+
                        "cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 / 5000 as C5000, cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 / 2000 as C2000, "+
                        "cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 / 1000 as C1000, cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 / 500 as C500, "+
                        "cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 / 200 as C200, cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 / 100 as C100, "+
                        "cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 / 50 as C50, cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 / 20 as C20, "+
                        "cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 % 20 / 10 as C10, cast(dbo.pugykerekit5(Sum(B." + MyMasterPage.Kif_mezo + "), getdate()) as int) % 20000 % 10000 % 5000 % 2000 % 1000 % 500 % 200 % 100 % 50 % 20 % 10 / 5 as C5 "+
                        "from PugyTetelekWEBCimletView B where B.Kifizetendo>0 and "+ egyszeruwhere+
                        " Group by B.Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum), B.CimzettID,B.CimzettNev,B.EllFormaTeljesNev "+
                        ") AS X Group by X.EllFormaTeljesNev";
                    cmdSelectJegyzek = new SqlCommand();
                    cmdSelectJegyzek.CommandText = strSQL;
                    MyMasterPage.setKirendeltseg(cmdSelectJegyzek);
                    Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSelectJegyzek);

                    // This branch also stores the where clause and signature text as a
                    // string-array summary for the totals report.
                    Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), new string[] {egyszeruwhere, alairasok });
                    PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_CimletJegyzekOssz.aspx?MODAL=1", 800, 670, '1', '0', '0', true);
                }
            }
            else if (RadioButtonListNyomtatvanyok.SelectedIndex == 3)
            {
                // Index 3: list with deductions. Here the amount is the raw Kif_mezo value,
                // without rounding or HTML.
                string select = "B.EllFormaTeljesNev";
                if (MyMasterPage.GetJogcimenkent())
                    select += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";
                select += ", B.CimzettNevSzul AS CimzettNev,B.UtalasCim AS "+
                            "Cim,isnull(B.Adoszam,'') AS Adoszam,B.FelvUgyiratszam AS Ugyiratszam"+
                            ", B."+ MyMasterPage.Kif_mezo+" as Kifizetendo"+
                            ", convert(VARCHAR(10),B.EsedekesDatum,102) AS EsedekesDatum"+
                            ", '__________' as Alairas ";
                // When the master's getBontastipusok list contains ",12", no type filter is added.
                // Otherwise only deductions whose BontasJogcimID is in that list are joined.
                String szures = MyMasterPage.getBontastipusok();
                String szures2 = szures.IndexOf(",12")>-1 
                    ? "" 
                    : String.Format(" AND BontasJogcimID in ({0})",szures);
                // The LEFT JOIN yields one row per joined deduction of an item, excluding type 12.
                // An item with three deductions appears three times, and an item with none appears
                // once with null lev_jog and lev_ossz. The lev column is the negated total of all
                // the item's non-12 deductions, regardless of szures2.
                strSQL = String.Format(" SELECT "+select+
                    ",(SELECT SUM(BB.osszeg) FROM PugyPenzugyBontas BB,LevonasJogcim L WHERE bontasjogcimid=LevonasJogcimID AND BB.pugyid=B.BPugyID and BB.bontasjogcimid<>12 )*-1 AS "+
                    "lev"+
                    "   , lev_jog, "+
                    "lev_ossz "+
                    "FROM PugyTetelekWebViewFirst B "+
                    "LEFT OUTER JOIN "+
                    "( SELECT B2.pugyid,L2.LevonasJogcim AS "+
                    "lev_jog,B2.osszeg AS "+
                    "lev_ossz " +
                    " FROM PugyPenzugyBontas B2,LevonasJogcim L2 "+
                    "WHERE bontasjogcimid=LevonasJogcimID "+
                    "AND bontasjogcimid<>12"+szures2+
                    ") "+
                    "lev ON lev.pugyid=B.BPugyID  "+
                    "WHERE " + egyszeruwhere);
               
                cmdSelectJegyzek = new SqlCommand();
                cmdSelectJegyzek.CommandText = strSQL;
                MyMasterPage.setKirendeltseg(cmdSelectJegyzek);
                Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSelectJegyzek);

                SqlCommand cmdSelect2 = new SqlCommand();
                // The per-type deduction totals query is built only when no type filter applies;
                // otherwise an empty command text is stored.
                if (szures2.Length == 0)
                {
                    cmdSelect2.CommandText = "SELECT lev_jog, SUM(lev_ossz ) AS lev_ossz " +
                            "FROM PugyTetelekWebViewFirst B " +
                            "LEFT OUTER JOIN " +
                            "( SELECT B2.pugyid,L2.LevonasJogcim AS "+
                            "lev_jog,B2.osszeg AS "+
                            "lev_ossz " +
                            " FROM PugyPenzugyBontas B2,LevonasJogcim L2 "+
                            "WHERE bontasjogcimid=LevonasJogcimID "+
                            "AND bontasjogcimid<>12) "+
                            "lev ON lev.pugyid=B.BPugyID  "+
                            "WHERE " + egyszeruwhere + " GROUP BY lev_jog";
                    MyMasterPage.setKirendeltseg(cmdSelect2);
                }
                else
                {
                    cmdSelect2.CommandText = "";
                }
                // This command goes straight into the session under SUMMARY2 rather than through
                // Store, for the deductions report.
                Session["SUMMARY2"] = cmdSelect2;

                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifLevJegyz.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                
            }
        }
    
        /// <summary>
        /// Returns a ",row_number() ... AS rank" fragment to append after the last select column;
        /// numbering restarts for each EllFormaTeljesNev. Without GetJogcimenkent, rows are ordered
        /// by UgyfelNev when GetKellEllatasbanReszesulo is true, else by CimzettNevSzul. With it,
        /// JogcimTeljesNev comes first.
        /// </summary>
        public static string plusRowNumber(EgyszeruUtalas MyMasterPage)
        {
            string plus = "";
            if (!MyMasterPage.GetJogcimenkent())
            {
                plus += string.Format(",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY {0}) AS rank",MyMasterPage.GetKellEllatasbanReszesulo() ? "B.UgyfelNev" : "B.CimzettNevSzul");
            }
            else
            {
                plus += string.Format(",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, {0}) AS rank",MyMasterPage.GetKellEllatasbanReszesulo() ? "B.CimzettNevSzul,B.UgyfelNev" : "B.CimzettNevSzul");
            }
            return plus;
        }
    }
}
