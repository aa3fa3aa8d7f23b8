/*
 * Builds the SQL for a listing report of case records and hands it to a separate report page.
 * Page_Load sets up the master page and wires the print button to OnPreview, and the "all" check
 * box ticks or unticks every entry of the case-type list. OnPreview walks that list. For each
 * ticked type it formats one SELECT that maps that type's table onto a shared column layout,
 * appends the date conditions built by GetDatumFeltetelek, and joins the parts with UNION ALL. The
 * union is then wrapped twice: once to number the rows in the order Rank takes from the sort
 * drop-down, and once to count distinct clients. Both commands are stored as report parameters
 * before the report opens in a popup, and the date controls' state at click time decides every
 * WHERE clause.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.GyamHivatal.report
{
    [Obsolete("Fejlesztés alatt")]
    public partial class GyamHivListazas : System.Web.UI.Page
    {
        /// <summary>
        /// Cast from Page.Master at the start of every Page_Load; in this class only Page_Load
        /// reads it.
        /// </summary>
        WinIKSZ MyMasterPage;

        /// <summary>
        /// Runs on every request, postbacks included. Event subscriptions are not kept between
        /// requests in ASP.NET, so the handlers below must be attached again each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);
            
            // With AutoPostBack the page posts back as soon as the box is ticked or unticked, so
            // the list follows it without pressing print.
            this.ChkBoxMind.AutoPostBack = true;
            // On a postback ASP.NET raises change events after Load, so subscribing here is early
            // enough for the handler to run in the same request.
            this.ChkBoxMind.CheckedChanged += ChkBoxMind_CheckedChanged;
            
            // OnPreview is given to the print link button here; no other code in this class calls
            // it.
            ILPrint.setEvent(OnPreview);
            
            // Only the first request runs this call; postbacks skip it.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(null, null, null);
            }
        }

        /// <summary>
        /// Copies the box's state onto every list item. Ticking selects all items and unticking
        /// clears all, including ones the user picked one by one. Cast is needed because the items
        /// collection is not generic.
        /// </summary>
        private void ChkBoxMind_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var item in ListazandoCheck.Items.Cast<ListItem>())
            {
                item.Selected = ChkBoxMind.Checked;
            }
        }

        /// <summary>
        /// Builds one SELECT per ticked case type, each giving the same thirteen columns in the
        /// same order (TIP, UID, UgyfelNev, SzulIdo, UgyfelID, Datum, Ugyiratszam, HatSzam,
        /// HatKelte, HatJogero, KovFelulVizs, MegszKelte, MegszJogero), and chains them with UNION
        /// ALL. The result is wrapped into a ranked listing and a client count, both are stored,
        /// and the report popup opens.
        /// </summary>
        protected void OnPreview(object sender, EventArgs e)
        {
            // Holds the growing UNION ALL text. It stays empty when no item is ticked, and that
            // decides later whether any SQL is produced.
            string sqlCikk = string.Empty;
            // Holds the current type's template; its {0} receives the extra date conditions
            // through string.Format.
            string sqlUni = string.Empty;
            // Passed instead of a column name for dates a type lacks. AddDatumPar skips only empty
            // names, so a filled filter yields " AND  NULL  IS NOT NULL ...", which is false and
            // drops every row of that type. Passing string.Empty instead, as case 17008 does,
            // makes the filter ignore that type.
            string NULL = " NULL ";

            // Parts are appended in list order. The final row order comes only from Rank, not from
            // this loop.
            foreach (ListItem item in ListazandoCheck.Items)
            {
                // Each case adds its SELECT only when its item is ticked. An item whose value
                // matches no case adds nothing.
                switch (item.Value)
                {
                    case "17003": //Védelembe vétel
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // WHERE (1=1) lets every generated condition start with " AND ". UID
                            // is the item value with seven zeros appended plus the row ID; for
                            // example ID 42 gives 170030000042. This keeps the IDs of different
                            // tables apart as long as an ID stays below 10,000,000.
                            sqlUni = @"
                                SELECT
                                   'Védelembe vétel' TIP
                                   , 170030000000 + V.ID UID 
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, V.KovFelulVizs
                                   , V.MegszKelte, V.MegszJogero
                                FROM GyHivVedelembeVetelMain V
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                WHERE (1=1) {0}
                                ";
                            // All seven date columns exist in this table, so every date filter
                            // applies to it directly.
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            // The separator is added only once sqlCikk already has text, so the
                            // first part does not start with UNION ALL. UNION ALL matches columns
                            // by position, so each part must list the same columns in the same
                            // order.
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17005": //Családi jogállás rendezése
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Picks the decision number by RendezesModja. Mode 'A' reads it from
                            // the minutes row joined as JK. Any other mode, or NULL, matches no
                            // WHEN and gives NULL.
                            string RmHatSzama = @" (CASE V.RendezesModja
                                WHEN 'A' THEN JK.Szama
                                WHEN 'B' THEN V.B_HatSzama
                                WHEN 'C' THEN V.C_IteletSzama
                                WHEN 'D' THEN V.D_HatSzama
                                WHEN 'E' THEN V.E_Szama
                                END) ";
                            // Decision date chosen by the same mode rule as the number above.
                            string RmHatKelte = @" (CASE V.RendezesModja
                                WHEN 'A' THEN JK.Kelte
                                WHEN 'B' THEN V.B_Kelte
                                WHEN 'C' THEN V.C_Kelte
                                WHEN 'D' THEN V.D_Kelte
                                WHEN 'E' THEN V.E_Kelte
                                END) ";
                            // Mode 'A' has no effective date here, so its rows never pass a filled
                            // effective-date filter or the under-measure test.
                            string RmHatJogero = @" (CASE V.RendezesModja
                                WHEN 'A' THEN NULL
                                WHEN 'B' THEN V.B_Jogeros
                                WHEN 'C' THEN V.C_Jogeros
                                WHEN 'D' THEN V.D_Jogeros
                                WHEN 'E' THEN V.E_Jogero
                                END) ";
                            // Both joins are LEFT, unlike most types, so records without a client
                            // or minutes row are still listed with NULL in those columns. Three
                            // columns come from the CASE expressions above and the last three are
                            // fixed NULLs.
                            sqlUni = @"
                            SELECT
                                'Családi jogállás rendezése' TIP
                                , 170050000000 + V.ID UID  
                                , U.UgyfelNev, U.SzulIdo
                                , U.UgyfelID
                                , V.Datum, V.Ugyiratszam
                                , " + RmHatSzama + @" HatSzam
                                , " + RmHatKelte + @" HatKelte
                                , " + RmHatJogero + @" HatJogero
                                , NULL KovFelulVizs, NULL MegszKelte, NULL MegszJogero
                            FROM GyHivCsalJogallasMain V
                            LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                            LEFT OUTER JOIN GyHivJegyzokonyvek JK ON JK.ID = V.A_JegyzkID
                            WHERE (1=1) {0}
                            ";
                            // The CASE expressions themselves are passed because a column alias
                            // cannot be used in the WHERE of the same SELECT. The NULL names drop
                            // these rows when the review or end-date filters are filled.
                            // folyamatos=false turns the under-measure test into an equality with
                            // the per-mode effective date.
                            wheres = GetDatumFeltetelek("Datum", RmHatKelte, RmHatJogero, NULL, NULL, NULL, "SzulIdo", false);
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17004": //Ideiglenes hatállyal történő elhelyezés
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // This type has no next-review column; it is listed as NULL, and NULL
                            // is passed for its filter below.
                            sqlUni = @"
                                SELECT
                                   'Ideiglenes hatállyal történő elhelyezés' TIP
                                   , 170040000000 + V.ID UID  
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, NULL KovFelulVizs
                                   , V.MegszKelte, V.MegszJogero
                                FROM GyHivIdeiglHatElhMain V
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                WHERE (1=1) {0}
                                ";
                            // Only the next-review filter is switched to NULL here. The
                            // under-measure range test still applies, because HatJogero and
                            // MegszJogero are real columns.
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", NULL, "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17006": //Nevelésbe vétel
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Same layout and filters as 17003; only the table and label differ.
                            // The INNER join leaves out records without a matching client.
                            sqlUni = @"
                                SELECT
                                   'Nevelésbe vétel' TIP
                                   , 170060000000 + V.ID UID  
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, V.KovFelulVizs
                                   , V.MegszKelte, V.MegszJogero
                                FROM GyHivNevelesbeVettMain V
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                WHERE (1=1) {0}
                                ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17007": //Gyámság
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Full column set taken straight from the table, with the client
                            // joined as INNER like 17003.
                            sqlUni = @"
                                SELECT
                                   'Gyámság' TIP
                                   , 170070000000 + V.ID UID  
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, V.KovFelulVizs
                                   , V.MegszKelte, V.MegszJogero
                                FROM GyHivGyamGondAlattMain V
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                WHERE (1=1) {0}
                                ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17024": //Gondnokság
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Same shape as 17007 on another table. The prefix 17024 in UID keeps
                            // its IDs apart from the others.
                            sqlUni = @"
                                SELECT
                                   'Gondnokság' TIP
                                   , 170240000000 + V.ID UID  
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, V.KovFelulVizs
                                   , V.MegszKelte, V.MegszJogero
                                FROM GyHivGondnoksagMain V
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                WHERE (1=1) {0}
                                ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17008": //Vagyonnal rendelkező gyermek és gondnokolt
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // This type has only an entry date and a document number, taken from
                            // IratSzam. All decision and end columns are NULL.
                            sqlUni = @"
                                SELECT
                                   'Vagyonnal rendelkező gyermek és gondnokolt' TIP
                                   , 170080000000 + V.ID UID  
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.IratSzam Ugyiratszam
                                   , NULL HatSzam, NULL HatKelte, NULL HatJogero, NULL KovFelulVizs, NULL MegszKelte, NULL MegszJogero
                                FROM GyHivKkVagyoniMain V
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                WHERE (1=1) {0}
                                ";
                            // Empty names make AddDatumPar skip those five filters instead of
                            // excluding the rows. With folyamatos=false and an empty HatJogeros,
                            // the under-measure test is skipped too, so only the entry-date and
                            // birth-date filters act on this type.
                            wheres = GetDatumFeltetelek("Datum", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "SzulIdo", false);
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17017": //Iskoláztatási támogatás szüneteltetése
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // V is an 'A' record. M is a 'B' record of the same client dated after
                            // it, and its decision dates become the end dates. The M2 join and the
                            // M2.HatKelte IS NULL test drop every M that has an earlier 'B'
                            // record after V. When no M exists, M2 is also NULL and V is kept with
                            // empty end dates.
                            sqlUni = @"
                                SELECT
                                   'Iskoláztatási támogatás szüneteltetése' TIP
                                   , 170170000000 + V.ID UID  
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID                   
                                   , V.Datum, V.Iratszam Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, V.KovFelulVizs
                                   , M.HatKelte MegszKelte, M.HatJogero MegszJogero
                   
                                FROM SzeUgyfel U                
                
                                INNER JOIN GyHivIskolaztatasiSzunetMain V ON
                                  (U.UgyfelID = V.UgyfelID) AND (V.Kezdemenyezes = 'A')
                                LEFT OUTER JOIN GyHivIskolaztatasiSzunetMain M ON 
                                                        M.UgyfelID = V.UgyfelID
                                                        AND M.HatKelte > V.HatKelte 
                                                        AND M.Kezdemenyezes = 'B'
                                LEFT OUTER JOIN GyHivIskolaztatasiSzunetMain M2 ON 
                                                        M2.UgyfelID = V.UgyfelID
                                                        AND M2.HatKelte < M.HatKelte 
                                                        AND M2.HatKelte > V.HatKelte
                                                        AND M2.Kezdemenyezes = 'B'
                                WHERE
                                  (M2.HatKelte IS NULL) {0}
                                ";
                            // Qualified names are needed because V, M and M2 are the same table,
                            // so an unqualified Datum would be ambiguous. The end-date filters
                            // test M, the next 'B' record. When no M exists, its NULL columns drop
                            // the row only if an end-date filter is filled.
                            wheres = GetDatumFeltetelek("V.Datum", "V.HatKelte", "V.HatJogero", "V.KovFelulVizs", "M.HatKelte", "M.HatJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17016": //Utógondozói ellátás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // H1 is any extension of the record, and H2 any later extension.
                            // Keeping only rows where H2 is NULL leaves the extension with the
                            // latest HDatum. ISNULL then shows its dates as the end dates, or the
                            // record's own end dates when it has no extension. A record with no
                            // extension still gives one row, with H1 NULL.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                   'Utógondozói ellátás' TIP
                                   , 170160000000 + V.ID UID 
                                   , U.UgyfelNev, U.SzulIdo
                                   , U.UgyfelID
                                   , V.Datum, V.Ugyiratszam, V.HatSzam
                                   , V.HatKelte, V.HatJogero, V.KovFelulVizs
                                   , ISNULL (H1.HKelte, V.MegszKelte) MegszKelte
                                   , ISNULL (H1.HJogero, V.MegszJogero) MegszJogero                   
                                FROM GyHivUtogondozoiMain V
                                LEFT OUTER JOIN GyHivUtoGondozasHosszabbitasok H1 
                                  ON H1.FKHID = V.ID
                    
                                LEFT OUTER JOIN GyHivUtoGondozasHosszabbitasok H2 
                                  ON H2.FKHID = V.ID 
                                  AND H2.HDatum  > H1.HDatum
                  
                                INNER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID      
                                WHERE (H2.HDatum IS NULL)
                                ) Q WHERE 1=1 {0}
                                ";
                            // The select stands in a derived table, so MegszKelte and MegszJogero
                            // in the date conditions are the extended end dates that it shows.
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17028": //A gyermek személyes szabadságának korlátozása
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // From here on each select stands in a derived table, so the date
                            // conditions test its output columns (NULL ones leave no row).
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'A gyermek személyes szabadságának korlátozása' TIP
                                    , 170280000000 + V.ID UID
	                                , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V. Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , V.MegszKelte, V.MegszJogero
                                 FROM GyHivGyermekSzemSzabKorl V
                  
                                 LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID      
                                 ) Q WHERE 1=1 {0}
                            ";
                            // Here the filters test the derived table's columns, so the NULL
                            // KovFelulVizs removes every row when the next-review filter is
                            // filled.
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17019": //Családba fogadás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Full column set, with the client joined LEFT so records without a
                            // client stay in.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Családba fogadás' TIP
                                    , 170190000000 + V.ID UID
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V. Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, V.KovFelulVizs
                                    , V.MegszKelte, V.MegszJogero              
                                 FROM GyHivCsalFogMain V 
                                 LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = V.UgyfelID
                                 ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17018": //Családi pótlék természetben
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // The end columns are NULL. In the under-measure test isnull turns the
                            // missing end into the far-off upper bound, so a row passes whenever
                            // the chosen day is on or after HatJogero.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Családi pótlék természetben' TIP
                                  , 170180000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Iratszam Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, V.KovFelulVizs
                                  , NULL MegszKelte, NULL MegszJogero
                                FROM GyHivCsaladiPotTermMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17011": //Családon belüli erőszak
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // MegszKelte fills both end columns, so the end-date filter and the
                            // effective-end filter, as well as the upper bound of the
                            // under-measure test, all read the same value.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Családon belüli erőszak' TIP
                                  , 170110000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, NULL KovFelulVizs
                                  , V.MegszKelte, V.MegszKelte MegszJogero 

                                FROM GyHivCsalBelEr V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17020": //Életpálya kijelölése
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // This type has no review or end dates. Filling any of those three
                            // filters removes every row of it, while the under-measure test
                            // depends only on HatJogero.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Életpálya kijelölése' TIP
                                  , 170200000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, NULL KovFelulVizs
                                  , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivEletpKjMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17022": //Gyermek foglalkoztatásának engedélyezése
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Same shape as 17020: start-side dates only, with the client joined
                            // LEFT.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Gyermek foglalkoztatásának engedélyezése' TIP
                                  , 170220000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, NULL KovFelulVizs
                                  , NULL MegszKelte, NULL MegszJogero 

                                FROM GyhivGyermekFoglalkEngMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17013": //Házasságkötés engedélyezése
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Start-side dates only, like 17020. Its UID prefix is 17013.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Házasságkötés engedélyezése' TIP
                                  , 170130000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, NULL KovFelulVizs
                                  , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivHazKotEng V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17012": //Szülői kapcsolattartás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // LezarasDatum is shown as MegszJogero, so the effective-end filter
                            // and the under-measure test's upper bound read the closing date.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Szülői kapcsolattartás' TIP
                                  , 170120000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, V.KovFelulVizs
                                  , V.MegszKelte, V.LezarasDatum MegszJogero 

                                FROM GyHivSzuloiKapcsolatt V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17010": //Nevelési felügyelet elrendelése
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Full column set, with the client joined LEFT.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                  'Nevelési felügyelet elrendelése' TIP
                                  , 170100000000 + V.ID UID 
                                  , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                  , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                  , V.HatJogero, V.KovFelulVizs
                                  , V.MegszKelte, V.MegszJogero 

                                FROM GyHivNevFelugyeletMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
   
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17026": //Örökbefogadás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // NyilvDatum is shown as Datum, so the entry-date filter acts on it.
                            // No review or end dates exist.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Örökbefogadás' TIP
                                    , 170260000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.NyilvDatum Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , NULL MegszKelte, NULL MegszJogero 

                                FROM GyhivOrokbefogadas V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17025": //Örökbefogadás előtti eljárás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Datum comes from NyilvDatum, and MegszKelte fills both end columns,
                            // as in 17011.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Örökbefogadás előtti eljárás' TIP
                                    , 170250000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.NyilvDatum Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, V.KovFelulVizs
                                    , V.MegszKelte, V.MegszKelte MegszJogero 

                                FROM GyhivOrokbefogadasElott V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17027": //Örökbefogadás felbontásáról szóló határozat
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // The document number comes from Iratszam; this type has no review or
                            // end dates.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Örökbefogadás felbontásáról szóló határozat' TIP
                                    , 170270000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V.Iratszam Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivOrokbefFelbontasMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID

                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17023": //Örökbefogadhatóvá nyilvánítás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Start-side dates only, with the client joined LEFT.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Örökbefogadhatóvá nyilvánítás' TIP
                                    , 170230000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivOrokbefGyerOrokbefNyilvMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID

                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17014": //Szülői ház elhagyása
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Start-side dates only, like 17023.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Szülői ház elhagyása' TIP
                                    , 170140000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivSzuloiHazElhagyasMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID

                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17029": //Támogatott döntéshozatal
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // The client is joined on SegitsegreSzoruloID, and the decision
                            // columns come from the KirGyam fields. Each end date follows the
                            // first flag among A to D that equals 1. When no flag is set, the end
                            // dates are NULL.
                            sqlUni = @"
                                    SELECT * FROM (SELECT
                                        'Támogatott döntéshozatal' TIP
                                        , 170290000000 + V.ID UID 
                                        , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                        , V.Datum, NULL Ugyiratszam, V.KirGyamHatszam HatSzam, V.KirGyamHatKelte HatKelte
                                        , V.KirGyamHatJogeros HatJogero, NULL KovFelulVizs
                                        , CASE WHEN V.TamFelment_A = 1 THEN V.TMegsz_A_Kelte
                                                WHEN V.TamElmozd_B = 1 THEN V.TMegsz_B_Kelte
                                                WHEN V.TamFelfugg_C = 1 THEN V.TMegsz_C_Kelte
                                                WHEN V.TamMegszun_D = 1 THEN V.TMegsz_D_Datum
                                            END MegszKelte
                                        , CASE WHEN V.TamFelment_A = 1 THEN V.TMegsz_A_Jogeros
                                                WHEN V.TamElmozd_B = 1 THEN V.TMegsz_B_Jogeros
                                                WHEN V.TamFelfugg_C = 1 THEN V.TMegsz_C_Kelte
                                                WHEN V.TamMegszun_D = 1 THEN V.TMegsz_D_Datum
                                            END MegszJogero 

                                    FROM GyHivCselKepNemEriTamttDonHozlMain V
                                    LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.SegitsegreSzoruloID
                                    ) Q WHERE 1=1 {0}
                                ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17021": //Terhességét eltitkoló válsághelyzetben lévő várandós anya és születendő gyermeke
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Start-side dates only, with the client joined LEFT.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Terhességét eltitkoló válsághelyzetben lévő várandós anya és születendő gyermeke' TIP
                                    , 170210000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID
                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                    case "17015": //Végleges külföldre távozás
                        if (item.Selected)
                        {
                            string wheres = string.Empty;
                            // Start-side dates only; its UID prefix is 17015.
                            sqlUni = @"
                                SELECT * FROM (SELECT
                                    'Végleges külföldre távozás' TIP
                                    , 170150000000 + V.ID UID 
                                    , U.UgyfelNev, U.SzulIdo, U.UgyfelID
                                    , V.Datum, V.Ugyiratszam, V.HatSzam, V.HatKelte
                                    , V.HatJogero, NULL KovFelulVizs
                                    , NULL MegszKelte, NULL MegszJogero 

                                FROM GyHivVeglKulfTavMain V
                                LEFT OUTER JOIN SzeUgyfel U on U.UgyfelID = V.UgyfelID

                                ) Q WHERE 1=1 {0}
                            ";
                            wheres = GetDatumFeltetelek("Datum", "HatKelte", "HatJogero", "KovFelulVizs", "MegszKelte", "MegszJogero", "SzulIdo");
                            sqlCikk += (string.IsNullOrEmpty(sqlCikk) ? string.Empty : "\nUNION ALL ") + string.Format(sqlUni, wheres);
                        }
                        break;
                }

            }
            // When no type is ticked, both strings stay empty. The two commands below are still
            // created with empty text and stored, and the popup still opens.
            string SQLnyit = string.Empty;
            string SQLnyit2 = string.Empty;
            if (!string.IsNullOrEmpty(sqlCikk))
            {
                // The parts are wrapped as RP, so Rank's ORDER BY names the shared column names.
                // row_number numbers the rows in that order. The outer list drops UgyfelID and
                // Ugyiratszam, which the parts still carry.
                SQLnyit = @"
                   SELECT row_number() over ( " + Rank + @" ) rank, TIP, UID, UgyfelNev, SzulIdo, Datum, HatSzam, HatKelte, HatJogero, KovFelulVizs, MegszKelte, MegszJogero
                   FROM (
                   " + sqlCikk + @"
                   ) RP ";

                // Counts each client once across all ticked types, even with records in several of
                // them. COUNT(DISTINCT) ignores NULL, so rows from LEFT joins without a client are
                // not counted.
                SQLnyit2 = @"SELECT count(distinct RP.UgyfelID) UgyfelCount FROM (" + sqlCikk + ") RP";
            }
            // The listing comes first and the count second.
            SqlCommand[] SQLS = new SqlCommand[]
                {
                    new SqlCommand (SQLnyit),
                    new SqlCommand (SQLnyit2),
                };

            // The commands are stored for this page before the popup is opened, together with the
            // module id from WinIKSZ.
            Classes.ServerVariables.Store.storeReportParams(this.Page, "", WinIKSZ.getModulIDStat().ToString(), SQLS);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page,
                "../../../pages/GyamHivatal/report/GyamHivListaReport.aspx?MODAL=1",
                1000, 670, '1', '0', '0', false);
        }

        /// <summary>
        /// Returns a string of " AND ..." conditions, one for each filled date control, tested
        /// against the column or expression passed for it. An empty name skips its control.
        /// folyamatos picks how the under-measure day is tested: a range from HatJogeros to
        /// MegszJogero, or an exact match with HatJogeros. With nothing filled it returns an empty
        /// string, and the templates' {0} then adds nothing.
        /// </summary>
        private string GetDatumFeltetelek(string Datum = "Datum",
                                       string HatKelte = "HatKelte",
                                       string HatJogeros = "HatJogero",
                                       string KovFelulVizs = "KovFelulVizs",
                                       string MegszKelte = "MegszKelte",
                                       string MegszJogero = "MegszJogero",
                                       string SzulIdo = "SzulIdo",
                                       bool folyamatos = true)
        {
            // Each AddDatumPar call returns either an empty string or one " AND ..." clause. All
            // are combined with AND, so their order does not matter.
            string sqlDatums = string.Empty;
            sqlDatums += AddDatumPar(DatumBeerk, Datum);
            sqlDatums += AddDatumPar(DatumKelte, HatKelte);
            sqlDatums += AddDatumPar(DatumJogeros, HatJogeros);
            sqlDatums += AddDatumPar(DatumKovFelulv, KovFelulVizs);
            sqlDatums += AddDatumPar(DatumMegszKelte, MegszKelte);
            sqlDatums += AddDatumPar(DatumMegszJogeros, MegszJogero);
            sqlDatums += AddDatumPar(DatumSzulido, SzulIdo);

            // Range form: the chosen day must fall between the start and end effective dates, both
            // ends included. A NULL end is replaced by a far-off date, so records still running
            // pass. A NULL start makes BETWEEN unknown and drops the row, and a " NULL " name does
            // the same.
            if (DatumIntezkedesAlatt.IsFilled && folyamatos && !string.IsNullOrEmpty(HatJogeros) && !string.IsNullOrEmpty(MegszJogero))
            {
                // The day is written as a quoted yyyy.MM.dd literal, the same dotted form as the
                // far-off upper bound. For a chosen day D it yields AND 'D' BETWEEN HatJogero AND
                // isnull(MegszJogero, ...).
                sqlDatums += string.Format(" AND '{0:yyyy.MM.dd}' BETWEEN {1} AND isnull({2}, '9990.12.01')", DatumIntezkedesAlatt.Date, HatJogeros, MegszJogero);
            }
            else if (DatumIntezkedesAlatt.IsFilled && !folyamatos && !string.IsNullOrEmpty(HatJogeros))
            {
                // Exact form: used only when folyamatos is false. Among the calls here that is
                // 17005, where the day must equal the per-mode effective date; 17008 passes an
                // empty HatJogeros and so gets nothing.
                sqlDatums += string.Format(" AND '{0:yyyy.MM.dd}' = {1}", DatumIntezkedesAlatt.Date, HatJogeros);
            }

            return sqlDatums;
        }

        /// <summary>
        /// Turns one from–to control into a clause on field. For "HatKelte" with bounds F and T it
        /// returns " AND HatKelte IS NOT NULL AND HatKelte BETWEEN 'F' AND 'T' ". BETWEEN includes
        /// both bounds, and rows with a NULL field are dropped. An unfilled control or an empty
        /// field name gives an empty string.
        /// </summary>
        private string AddDatumPar(DatumValasztoControl control,string field)
        {
            if (control.IsFilled && !string.IsNullOrEmpty(field))
            {
                // Single quotes are doubled so each value stays inside its quoted literal in the
                // SQL text.
                string datumFrom = Convert.ToString(control.getDatumFromValue()).Replace("'", "''");
                string datumTo = Convert.ToString(control.getDatumToValue()).Replace("'", "''");
                return string.Format(" AND {0} IS NOT NULL AND {0} BETWEEN '{1}' AND '{2}' ", 
                    field, datumFrom, datumTo);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns true only when item 17007 or item 17006 is ticked. Any other ticked type, on its
        /// own, gives false.
        /// </summary>
        public bool AnyChecked()
        {
            foreach (ListItem item in ListazandoCheck.Items)
            {
                switch (item.Value)
                {
                    case "17007": //Gyámság
                        if (item.Selected)
                        {
                            return true;                        
                        }
                        break;
                    case "17006": //Nevelésbe vétel
                        if (item.Selected)
                        {
                            return true;                       
                        }
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the sort drop-down value to the ORDER BY clause placed inside row_number's OVER.
        /// The names refer to the columns of the wrapped union RP. Every value other than A to E
        /// gives an empty string.
        /// </summary>
        public string Rank
        {
            get
            {
                switch (DLRendezes.SelectedValue)
                {
                    case "A":
                        return " ORDER BY UgyfelNev, SzulIdo, Datum ";
                    case "B":
                        return " ORDER BY Datum, UgyfelNev, SzulIdo ";
                    case "C":
                        return " ORDER BY TIP, Datum ";
                    case "D":
                        return " ORDER BY TIP, UgyfelNev, SzulIdo ";
                    case "E":
                        return " ORDER BY TIP, HatJogero ";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
