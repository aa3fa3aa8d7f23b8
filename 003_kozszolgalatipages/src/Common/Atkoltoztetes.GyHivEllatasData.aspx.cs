/*
 * Collects all guardianship-office case records for a set of client IDs so they can be handed to a
 * transfer step. A long series of case tables is queried in a fixed order against the caller's
 * SqlConnection. Each raw result is stored whole in adatok under its table name, and most are also
 * reshaped to one eight-column layout and merged into a summary grid table keyed on FieldID. Some
 * case types load their detail tables through a comma-joined list of their main IDs, and several
 * of these lists are kept in local strings that build the WHERE clause of a final review query, so
 * that query has to run last. At the end the collected tables are stored for the current module,
 * the panel is shown or hidden, and the grid is refreshed with the merged rows.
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
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using System.Data.SqlClient;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        #region A.

        /// <summary>
        /// Runs every section in order, using UserIDS as a comma-led list of client IDs. Results
        /// leave the method in three ways: adatok receives each raw table, DTM collects the grid
        /// rows, and the panel and grid show them at the end. The caller should pass at least one
        /// ID. If filtering leaves an empty string, UserIDS.Substring(1) in the first query throws
        /// ArgumentOutOfRangeException before any table has been stored.
        /// </summary>
        private void setGyHivEllatasDataTables(SqlConnection con, string UserIDS)
        {
            // Only digits and commas are kept, so nothing else from the caller reaches the IN
            // lists built below. The list is expected to start with a comma, because every query
            // drops its first character with Substring(1). For example, ",12,34" becomes "12,34".
            UserIDS = new string((UserIDS ?? "").Where(c => (c >= '0' && c <= '9') || c == ',').ToArray());

            // This is the fixed grid schema. Every section's result goes through transformTable
            // against it, so the merged grid table always has these eight columns, whatever extra
            // columns a section selects.
            DataTable DT = new DataTable();
            // FieldID is Int32 to hold the integer ID*100+suffix values the queries compute. It is
            // also the key named in every union call below, so it must stay unique across all
            // sections.
            DT.Columns.Add("FieldID", typeof(Int32));
            // Datum is the registration date. Some sections map a different column into it, such
            // as NyilvDatum in sections 11 and 17 and VeszKezdete in section 15.
            DT.Columns.Add("Datum", typeof(DateTime));
            // EllFormaTeljesNev holds the case-type title. Each query writes it as a string
            // literal, or in section 8 as a CASE result, so merged rows from different tables can
            // still be told apart in the grid.
            DT.Columns.Add("EllFormaTeljesNev", typeof(String));
            // ElutasitasDatum comes from the linked request row (GyHivKerelemMain joined on
            // KerelemID) in the sections that join it. Sections without that join select NULL.
            DT.Columns.Add("ElutasitasDatum", typeof(DateTime));
            // HatKelte is the decision date. Section 5 computes it with a CASE, and several
            // sections select NULL because their table has no such column.
            DT.Columns.Add("HatKelte", typeof(DateTime));
            // Ugyiratszam is filled from whichever file-number column a table has, such as
            // Iratszam, HatSzama, HatSzam or IratSzam, always aliased to this name.
            DT.Columns.Add("Ugyiratszam", typeof(String));
            // DolgozoNev is read unqualified from the Dolgozo join on the clerk column. Tables
            // without a clerk join select it as NULL.
            DT.Columns.Add("DolgozoNev", typeof(String));
            // FieldName is built in SQL as the person's name, a space, and dbo.LongYearMonthDay2
            // applied to the birth date from SzeUgyfel.
            DT.Columns.Add("FieldName", typeof(String));

            // This stays null until the first section fills it. Later sections are merged into it
            // by FieldID.
            DataTable DTM = null;

            // Each of these lists collects the main-record IDs of one case type, in the same
            // ",id,id" form. They are only read by the review (GyHivFelulv) query at the end, so
            // they must be filled before that section runs. An empty string means the section
            // returned no rows.
            string CsalPotTermIDS = "";
            string CsalFogIDS = "";
            string IskolaztatIDS = "";
            string OrokbefogadasElottIDS = "";
            string GyamGondAlattIDS = "";
            string NevFelugyeletIDS = "";
            string VedelembeVetelIDS = "";
            string GondnoksIDS = "";
            string NevelesbeVettIDS = "";

            #region 1.) GyHivEletpKjMain
            {
                // FieldID is ID*100 plus the section number, which keeps grid keys from different
                // tables apart when they are merged. For example, record 57 of section 4 gives
                // 5704. This stays distinct only while section numbers remain below 100.
                string strSQL = String.Format(@"
                SELECT 'Életpálya kijelölése' AS EllFormaTeljesNev,((EK.ID*100)+1) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.Kepviselo1ID
                    ,EK.Kepviselo1Titulus,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.UgyintID                    

                    ,JS.Nev AS JogiSz
                FROM GyHivEletpKjMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // Every section calls getValueFromSqlCon the same way: the shared connection, the
                // SQL text, three null arguments and the admin text taken from the page. The ID
                // list is formatted into the SQL text, so the query sends no parameters.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL,null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                // The full row set, not only the grid columns, is kept under the table name for
                // the transfer.
                adatok.addKeyTables(DT1, "GyHivEletpKjMain");
                // The first section starts the merged table. Every later section is added with
                // union on FieldID.
                DTM = transformTable(DT1, DT);
            }
            #endregion

            #region 2.) GyHivBuntetoEljarasok
            {
                // This table has no clerk or registration date, so those grid columns are selected
                // as NULL to fit the common shape. The child is matched through GyermekID rather
                // than UgyfelID.
                string strSQL = String.Format(@"
                SELECT 'Büntető eljárások' AS EllFormaTeljesNev,((EK.ID*100)+2) AS FieldID,NULL AS ElutasitasDatum
                    ,NULL AS Datum,EK.HatKelte,EK.HatSzama AS Ugyiratszam,NULL AS DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.GyermekID,EK.Tipus,EK.Eredmeny,EK.HatSzama,EK.HatJogeros
                FROM GyHivBuntetoEljarasok EK
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.GyermekID
                WHERE EK.GyermekID IN ({0})
            ", UserIDS.Substring(1));

                // The stored table keeps this table's own columns (Tipus, Eredmeny, HatJogeros),
                // while the grid sees only the shared eight.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivBuntetoEljarasok");

                // DT is passed again as the target layout. Every section's grid rows are shaped by
                // the same schema table.
                DataTable DTU= transformTable(DT1, DT);
                // The union is keyed on FieldID. The per-section suffix in FieldID is what keeps
                // rows from different tables from colliding.
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 3.) GyHivCsaladiPotTermMain
            {
                // Family allowance in kind has no request join, so ElutasitasDatum is NULL.
                // Iratszam supplies Ugyiratszam and is also selected again under its own name for
                // the stored table.
                string strSQL = String.Format(@"
                SELECT 'Családi pótlék természetben' AS EllFormaTeljesNev,((EK.ID*100)+3) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Iratszam AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.HatTipus,EK.HatTartalma
                    ,EK.VedelembeVetel,EK.EsetiGID,EK.KovFelulVizs,EK.EsetiGElszamolas,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.UgyintID,EK.Iratszam 

                    ,JS.Nev AS JogiSz
                FROM GyHivCsaladiPotTermMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // Besides the grid columns, the stored result carries the guardian and review
                // fields (EsetiGID, KovFelulVizs, EsetiGElszamolas) and the office name JogiSz.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivCsaladiPotTermMain");

                DataTable DTU= transformTable(DT1, DT);
                // From here on DTM holds rows from sections 1 to 3. A FieldID ending in 03 marks
                // this section, so record 12 appears as 1203.
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");

                #region 3.1) GyHivCsaladiPotTermMain EloField
                {
                    // FKSSQLS gains one ",ID" per main row. For example, rows with ID 3 and 8 give
                    // ",3,8".
                    string FKSSQLS = "";
                    // Detail tables are queried only when main rows exist. With no rows, FKSSQLS
                    // stays empty and CsalPotTermIDS is left empty.
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRR in DT1.Rows)
                        {
                            // The IDs are built in the same leading-comma form as UserIDS, so
                            // Substring(1) below drops the first comma.
                            FKSSQLS += string.Format(",{0}", DRR["ID"].ToString());
                        }

                        // Once the loop has run over at least one row this test is true, because
                        // each row adds at least a comma. It guards the Substring(1) calls below.
                        if (FKSSQLS.Length > 0)
                        {
                            // The three detail tables each point to the main record through a
                            // different column (FKID, FKID2, FKID3), but all of them take the same
                            // ID list.
                            string strSQL2 = string.Format(@"
                            SELECT ID,FKID,TolKelte,IgKelte,TolSzama,TolJogero,IgSzama,IgJogero 
                            FROM GyHivCsaladiPotlekSzunet
                            WHERE FKID IN ({0})
                            ", FKSSQLS.Substring(1));

                            // The suspension rows are stored only. None of the detail tables in
                            // this block reaches the grid.
                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivCsaladiPotlekSzunet");



                            // The accounting rows are matched on FKID2 and carry NVONev and CTOurs
                            // from the GyHivKodCsalPotlekForma code table, joined through
                            // SzamaFormaID.
                            strSQL2 = string.Format(@"
                            SELECT SZ.ID,SZ.SzamaErteke,SZ.SzamaForma,SZ.SzamaEsetiGID,SZ.SzamaEsetiGElszKelte,SZ.FKID2,SZ.SzamaFormaID,SZ.SzamaKiadas
                                ,SZ.Kulonbozet
                                ,CT.NEV AS NVONev,CT.Ours AS CTOurs
                            FROM GyHivCsaladiPotlekSzamadas SZ
                            LEFT OUTER JOIN GyHivKodCsalPotlekForma CT ON CT.ID=SZ.SzamaFormaID
                            WHERE FKID2 IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT3, "GyHivCsaladiPotlekSzamadas");


                            // The spending-plan rows use FKID3 and join the same form code table,
                            // this time through the Forma column.
                            strSQL2 = string.Format(@"
                            SELECT SZ.ID,SZ.FKID3,SZ.Forma,SZ.Ertek
                                ,CT.NEV AS NVONev,CT.Ours AS CTOurs
                            FROM GyHivCsaladiPotlekPenzfelhTerv SZ
                            LEFT OUTER JOIN GyHivKodCsalPotlekForma CT ON CT.ID=SZ.Forma
                            WHERE FKID3 IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT4 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT4, "GyHivCsaladiPotlekPenzfelhTerv");
                        }
                    }
                    // This is kept for the review query at the end, even when it is empty.
                    CsalPotTermIDS = FKSSQLS;
                }
                #endregion

            }
            #endregion

            #region 4.) GyHivCsalFogMain
            {
                // Foster-family placement records are linked to a request, so ElutasitasDatum
                // comes from K. The foster parents, the asset arrangement and the review date go
                // only to the stored table.
                string strSQL = String.Format(@"
                SELECT 'Családba fogadás' AS EllFormaTeljesNev,((EK.ID*100)+4) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.MegszHat,EK.MegszKelte
                    ,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma,EK.KovFelulVizs,EK.CsalFogadoID
                    ,EK.GyamTisz,EK.VagyonRend,EK.AtmNeveltGyermek,EK.VedVetElrend,EK.CsalFogado2ID,EK.MegszJogero,EK.UgyintID

                    ,JS.Nev AS JogiSz
                FROM GyHivCsalFogMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivCsalFogMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");

                #region 4.1) GyHivCsalFogMain
                {
                    // The list stays empty when DT1 is null or has no rows. The FCsalFogID clause
                    // then drops out of the review query.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRR in DT1.Rows)
                        {
                            // The IDs are only collected here. No detail table is read for this
                            // case type; the list feeds the review query.
                            FKSSQLS += string.Format(",{0}", DRR["ID"].ToString());
                        }
                    }
                    // This is assigned after the loop, so the review section sees the full list,
                    // for example ",11,15".
                    CsalFogIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region 5.) GyHivCsalJogallasMain
            {
                // The decision date depends on how the case was settled. For 'A' it comes from the
                // linked protocol, and only if one exists. For 'B', 'C' and 'D' it comes from that
                // variant's own date column. Any other value leaves it NULL.
                string strSQL = String.Format(@"
                SELECT 'Családi jogállás' AS EllFormaTeljesNev,((EK.ID*100)+5) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName
                    ,CASE
                        WHEN EK.RendezesModja = 'A' AND GJ.ID IS NOT NULL THEN GJ.Kelte
                        WHEN EK.RendezesModja = 'B' THEN EK.B_Kelte
                        WHEN EK.RendezesModja = 'C' THEN EK.C_Kelte
                        WHEN EK.RendezesModja = 'D' THEN EK.D_Kelte
                        ELSE NULL
                    END AS HatKelte

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.Meginditva,EK.RendezesModja,EK.B_HatHozGyamhID,EK.B_HatSzama,EK.B_Kelte,EK.B_Jogeros
                    ,EK.C_BirosagID,EK.C_IteletSzama,EK.C_Kelte,EK.C_Jogeros,EK.C_BirosagDontes,EK.D_EsetiGKirGyamhID,EK.D_HatSzama,EK.D_Kelte,EK.D_Jogeros,EK.D_EsetiGID
                    ,EK.D_IteletSzama,EK.D_IteletKelte,EK.D_IteletJogeros,EK.D_BirosagDontes,EK.D_BirosagID,EK.Kepviselo1ID,EK.LezarasDatum,EK.EljarasAllapot
                    ,EK.KerelemID,EK.Kepviselo1Titulus,EK.ApaJogallas,EK.C_EsetiGID,EK.NevGyHivAltalMega,EK.E_EsetiGID,EK.E_Szama,EK.E_Kelte,EK.E_Jogero,EK.C_HatSzama
                    ,EK.C_HatKelte,EK.C_HatJogeros,EK.UgyintID,EK.A_JegyzkID,EK.MehmagApa,EK.MehmagAnya,EK.MehMagzat

                    ,GJ.Nev,GJ.SzervID,GJ.Szama,GJ.Kelte

                    ,JBG.Nev AS JBGJogiSz,JCB.Nev AS JCBJogiSz,JDG.Nev AS JDGJogiSz,JDB.Nev AS JDBJogiSz
                    ,GJ.Nev,GJSUB.Nev AS GJSUBJogiSz
                FROM GyHivCsalJogallasMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                
                LEFT OUTER JOIN JogiSzemely JBG ON JBG.JogiSzemelyID=EK.B_HatHozGyamhID 
                LEFT OUTER JOIN JogiSzemely JCB ON JCB.JogiSzemelyID=EK.C_BirosagID 
                LEFT OUTER JOIN JogiSzemely JDG ON JDG.JogiSzemelyID=EK.D_EsetiGKirGyamhID 
                LEFT OUTER JOIN JogiSzemely JDB ON JDB.JogiSzemelyID=EK.D_BirosagID 

                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID
                LEFT OUTER JOIN GyHivJegyzokonyvek GJ ON GJ.ID=EK.A_JegyzkID

                LEFT OUTER JOIN JogiSzemely GJSUB ON GJSUB.JogiSzemelyID=GJ.SzervID 

                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // Example of the HatKelte CASE: a row with RendezesModja 'C' shows C_Kelte. A row
                // with 'A' whose A_JegyzkID finds no protocol row gets NULL, because the first
                // WHEN needs GJ.ID.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                // Besides the case row, the stored table holds the protocol fields from
                // GyHivJegyzokonyvek and the names of the offices and courts from four JogiSzemely
                // joins, each under its own alias.
                adatok.addKeyTables(DT1, "GyHivCsalJogallasMain");


                // The CASE result is the only column named HatKelte in this result set, so it is
                // the value the grid layout receives for this section.
                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 6.) GyHivCselKepNemEriTamttDonHozlMain
            {
                // The person concerned is SegitsegreSzoruloID, not UgyfelID, so both the filter
                // and the name join use that column.
                string strSQL = String.Format(@"
                SELECT 'Cselekvőképességet nem érintő támogatott döntéshozatal' AS EllFormaTeljesNev,((EK.ID*100)+6) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,NULL AS HatKelte,NULL AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.SegitsegreSzoruloID,EK.SegitoID,EK.SegitoBirHatszama,EK.SegitoBirHatKelte,EK.SegitoBirHatJogeros,EK.KirGyamHatszam,EK.KirGyamHatKelte
                    ,EK.KirGyamHatJogeros,EK.SegitoBirID,EK.KirGyamID,EK.UgyintID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,Jellege,Ugycsoportok,CselkReszKorl,CSRKUgycsoportok
                    ,Segito2ID,KirGyam2Hatszam,KirGyam2Hatszam,KirGyam2HatJogeros,SegitokFeladatMegoszt,TamFelment_A,TamElmozd_B,TamFelfugg_C,TamFelfugg_C
                    ,TMegsz_A_Datum,TMegsz_A_Indok,TMegsz_A_Szama,TMegsz_A_Kelte,TMegsz_A_Jogeros
                    ,TMegsz_B_Datum,TMegsz_B_Indok,TMegsz_B_Szama,TMegsz_B_Kelte,TMegsz_B_Jogeros
                    ,TMegsz_C_Szama,TMegsz_C_Kelte,TMegsz_D_Datum,MasikTamOnKirend,SegitoTipus
                    ,JS.Nev AS JogiSz
                FROM GyHivCselKepNemEriTamttDonHozlMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.SegitsegreSzoruloID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.SegitoBirID 
                WHERE EK.SegitsegreSzoruloID IN ({0})
            ", UserIDS.Substring(1));

                // This case type has no decision date or file number in the grid, since both are
                // selected as NULL. The JogiSz name comes from the court joined through
                // SegitoBirID, not from a guardianship office.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivCselKepNemEriTamttDonHozlMain");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 7.) GyHivGyermekFoglalkEngMain
            {
                // Child-employment permits follow the common pattern: a request join for
                // ElutasitasDatum, a clerk join on UgyintID and the office name from
                // HatGyHivatalID.
                string strSQL = String.Format(@"
                SELECT 'Gyermek foglalkoztatásának engedélyezése' AS EllFormaTeljesNev,((EK.ID*100)+7) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.HatGyHivatalID,EK.HatSzam,EK.HatTipus,EK.HatJogero,EK.HatTartalma,EK.Feljegyzesek,EK.KerelemID,EK.Kepviselo1ID
                    ,EK.Kepviselo1Titulus,EK.FoglalkModja,EK.Engedelyez,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.UgyintID

                    ,JS.Nev AS JogiSz
                FROM GyHivGyermekFoglalkEngMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivGyermekFoglalkEngMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 8.) GyHivIskolaztatasiSzunetMain
            {
                // The grid title is chosen per row. 'A' in Kezdemenyezes means suspension; every
                // other value, including NULL, means ending the suspension.
                string strSQL = String.Format(@"
                SELECT ((EK.ID*100)+8) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Iratszam AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName
                    ,CASE EK.Kezdemenyezes 
                        WHEN 'A' THEN 'Iskoláztatási támogatás folyósításának szüneteltetése'
                        ELSE 'Iskoláztatási támogatás folyósítás szüneteltetésének megszüntetése'
                    END  AS EllFormaTeljesNev       

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.Elerte50Orat,EK.HatTipus
                    ,EK.HatTartalma,EK.VedelembeVetel,EK.Kezdemenyezes,EK.Jogosult,EK.FennallSzunetOka,EK.StatMegszunOka,EK.KovFelulVizs,EK.StatSzunRGYK
                    ,EK.EsetiGondnKirend,EK.EsetiGID,EK.UgyintID,EK.Iratszam

                    ,JS.Nev AS JogiSz,OS.Nev AS MegszunOka
                FROM GyHivIskolaztatasiSzunetMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivIskolaztatMegszOkaStat OS ON OS.ID=EK.StatMegszunOka 

                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // Datum and HatKelte come straight from the table, and Iratszam is aliased to
                // Ugyiratszam. ElutasitasDatum is NULL because no request is joined. MegszunOka
                // names the statistical ending reason through StatMegszunOka.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivIskolaztatasiSzunetMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 8.1) GyHivIskolaztatasiSzunetMain
                {
                    // SzekCSalad plays the part that FKSSQLS plays in the other sections and uses
                    // the same ",ID" form.
                    string SzekCSalad = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRUR in DT1.Rows)
                        {
                            // These IDs are not used for detail tables here. They only feed the
                            // FIskolaztatID clause of the review query.
                            SzekCSalad += string.Format(",{0}", DRUR["ID"].ToString());
                        }
                    }
                    IskolaztatIDS = SzekCSalad;
                }
                #endregion
            }
            #endregion

            #region 9.) GyHivJognyilCselkepKorlaMain
            {
                // The declaration record is matched and named through UgyfelID. JogNyilAdoID is
                // only carried in the stored table. The grid has no decision date or file number
                // for this type.
                string strSQL = String.Format(@"
                SELECT 'Jognyilatkozat a cselekvőképesség későbbi korlátozására' AS EllFormaTeljesNev,((EK.ID*100)+9) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,NULL AS HatKelte,NULL AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.JogNyilAdoID,EK.UgyfelID,EK.UgyintID,EK.Kepviselo1ID,EK.Kepviselo1Titulus

                FROM GyHivJognyilCselkepKorlaMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivJognyilCselkepKorlaMain");


                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 9.1) GyHivJognyilCselkepKorlaGondnJavasolt GyHivJognyilCselkepKorlaMain EloField
                {
                    // These IDs are used only for the proposed-guardian detail rows. They are not
                    // kept for the review query.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRR in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRR["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            // For each proposed guardian only the row ID, the guardian ID and the
                            // foreign key are read.
                            string strSQL2 = string.Format(@"
                            SELECT ID,GondJavGondnokID,FKID
                            FROM GyHivJognyilCselkepKorlaGondnJavasolt
                            WHERE FKID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivJognyilCselkepKorlaGondnJavasolt");
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region 10.) GyHivNevezettGyamMain
            {
                // This table is keyed on the child (GyermekID). UgyfelID is not used for matching.
                string strSQL = String.Format(@"
                SELECT 'Nevezett gyám/Gyámságból kizárt' AS EllFormaTeljesNev,((EK.ID*100)+10) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,NULL AS HatKelte,NULL AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.GyamsKizartID,EK.CsaladID,EK.RogzitoID,EK.GyermekID,EK.UgyintID

                FROM GyHivNevezettGyamMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.GyermekID

                WHERE EK.GyermekID IN ({0})
            ", UserIDS.Substring(1));

                // Rows are found by GyermekID, yet EK.UgyfelID is still returned in the stored
                // table next to GyamsKizartID and CsaladID.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivNevezettGyamMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 11.) GyhivOrokbefogadasElott
            {
                // The registration date column NyilvDatum stands in as Datum. The clerk join goes
                // through UgyintezoID instead of UgyintID.
                string strSQL = String.Format(@"
                SELECT 'Örökbefogadás előtti eljárás' AS EllFormaTeljesNev,((EK.ID*100)+11) AS FieldID,K.ElutasitasDatum
                    ,EK.NyilvDatum AS Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.EljarasAllapot,EK.Meginditva,EK.UgyfelID,EK.UgyfelTarsID,EK.HatSzam,EK.HatJogero,EK.MegszKelte,EK.Dontes,EK.HosszabbDatum,EK.HosszabbUgyiratszam
                    ,EK.HosszabbHatSzam,EK.HosszabbHatKelte,EK.HosszabbHatJogero,EK.MaxGyermek,EK.RogzitoID,EK.RogzitesDatuma,EK.HatTipus,EK.HatJogiSzemelyID,EK.HatTartalma
                    ,EK.ElrendelesTip,EK.HosszabbJogiSzemelyID,EK.LezarasDatum,EK.HosszabbMegszKelte,EK.KerelemID,EK.KovFelulVizs,EK.alkalmas_testver,EK.alkalmas_fogyatekos
                    ,EK.HosszabbDontes,EK.UgyintezoID,EK.UgyfelAllapot,EK.NyilvDatum

                    ,JS.Nev AS JogiSz,JSH.Nev AS HosszabbJogiSz
                FROM GyhivOrokbefogadasElott EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintezoID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatJogiSzemelyID 
                LEFT OUTER JOIN JogiSzemely JSH ON JSH.JogiSzemelyID=EK.HosszabbJogiSzemelyID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // Two office names are returned: JogiSz for the original decision and
                // HosszabbJogiSz for the extension decision.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyhivOrokbefogadasElott");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 11.1) GyhivOrokbefogadasElott
                {
                    // The list is collected even though no detail table is read here, because the
                    // review query has an FOrokbefogadasElott clause.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRGr in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRGr["ID"].ToString());
                        }
                    }
                    // This feeds the FOrokbefogadasElott clause of the review query.
                    OrokbefogadasElottIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region 12.) GyHivSzuloiHazElhagyasMain
            {
                // Leaving the parental home follows the common pattern. BefogadoID and the hearing
                // and environment-study flags go only to the stored table.
                string strSQL = String.Format(@"
                SELECT 'Szülői ház elhagyása' AS EllFormaTeljesNev,((EK.ID*100)+12) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.RogzitoID,EK.UgyfelID,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.Feljegyzesek,EK.HatTipus
                    ,EK.HatTartalma,EK.EngedelyVissza,EK.Kornytan,EK.BefMeghallgatasa,EK.BefogadoID,EK.UgyintID

                    ,JS.Nev AS JogiSz
                FROM GyHivSzuloiHazElhagyasMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivSzuloiHazElhagyasMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 13.) GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain
            {
                // Besides the common joins, the stay address is resolved through CimTelepules and
                // CimUtca, so the stored table carries the settlement name, street name, postal
                // code (TELIrSzam) and TELOurs.
                string strSQL = String.Format(@"
                SELECT 'Terhességét eltitkoló váls.-ben lévő várandós anya és szül. gyermeke' AS EllFormaTeljesNev,((EK.ID*100)+13) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.LHTelepID,EK.LHUtcaID,EK.LHHazszam,EK.RogzitoID,EK.HatGyHivatalID,EK.HatSzam,EK.HatTipus,EK.HatJogero,EK.HatTartalma
                    ,EK.Feljegyzesek,EK.OrokbefogEng,EK.KerelemID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.UgyintID,EK.TitkosTerhesseg

                    ,JS.Nev AS JogiSz
                    ,CT.TelepulesNev,CU.UtcaNev,CT.IrSzam AS TELIrSzam,CT.Ours AS TELOurs
                FROM GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = EK.LHTelepID
                LEFT OUTER JOIN CimUtca CU ON CU.UtcaID = EK.LHUtcaID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 14.) GyHivVeglKulfTavMain
            {
                // The ID of the person who made the legal declaration (JogNyilatkTevoID) is
                // returned but not joined to a name.
                string strSQL = String.Format(@"
                SELECT 'Végleges külföldre távozás' AS EllFormaTeljesNev,((EK.ID*100)+14) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.HatTipus,EK.HatTartalma
                    ,EK.KerelemID,EK.JogNyilatkTevoID,EK.Feljegyzesek,EK.UgyintID

                    ,JS.Nev AS JogiSz
                FROM GyHivVeglKulfTavMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivVeglKulfTavMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 15.) GyHivVeszUgyfelMain
            {
                // This table's key is VeszID, so FieldID is built from it instead of ID. The start
                // date of the endangerment fills Datum.
                string strSQL = String.Format(@"
                SELECT 'Veszélyeztetések' AS EllFormaTeljesNev,((EK.VeszID*100)+15) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.VeszKezdete AS Datum,NULL AS HatKelte,NULL AS Ugyiratszam,NULL AS DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.VeszID,EK.VeszKezdete,EK.VeszVege,EK.UgyfelID,EK.Jelzes

                FROM GyHivVeszUgyfelMain EK
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // Endangerment rows have no clerk, request, decision date or file number, so the
                // grid shows only the title, the start date and the name. For example, VeszID 42
                // gives FieldID 4215.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivVeszUgyfelMain");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 16.) SzeIngatlanCim
            {
                // Property addresses are stored for the transfer but never added to the grid, so
                // no FieldID or grid columns are selected.
                string strSQL = String.Format(@"
                SELECT 
                    EK.CimID,EK.UgyfelID,EK.HelyrajziSzam,EK.Ev,EK.TelepulesID,EK.UtcaID,EK.RogzitesDatuma,EK.Elsodleges,EK.Epulet,EK.LepcsoHaz,EK.Emelet
                    ,EK.Ajto,EK.HazSz,EK.IngUgyiratszam,EK.IngDatum,EK.IngJogeros,EK.IngMegjegyzes,EK.IngHatTipus

                    ,CT.TelepulesNev,CU.UtcaNev,CT.IrSzam AS TELIrSzam,CT.Ours AS TELOurs
                FROM SzeIngatlanCim EK
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = EK.TelepulesID
                LEFT OUTER JOIN CimUtca CU ON CU.UtcaID = EK.UtcaID
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                // The address result includes the settlement and street names from the two Cim
                // tables, joined as in section 13 but through TelepulesID and UtcaID.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                // Unlike the other sections, nothing here reaches DTM.
                adatok.addKeyTables(DT1,"SzeIngatlanCim");
            }
            #endregion

            #region 17.) GyhivGyamKirendeles
            {
                // The suffix jumps to 17 because section 16 has no grid rows. The child is matched
                // through GyermekID.
                string strSQL = String.Format(@"
                SELECT 'Gyermekvédelmi gyám kirendelése' AS EllFormaTeljesNev,((EK.ID*100)+17) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.NyilvDatum AS Datum,EK.HatKelte,EK.HatSzam AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyintezoID,EK.GyermekID,EK.JogiSzemelyID,EK.HatJogero,EK.KepviseloID,EK.Kezdete,EK.Vege,EK.RogzitoID,EK.RogzitesDatuma
                    ,EK.KirendelesOka,EK.NyilvDatum,EK.HatSzam

                    ,JS.Nev AS JogiSz
                FROM GyhivGyamKirendeles EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintezoID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.GyermekID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.JogiSzemelyID 
                WHERE EK.GyermekID IN ({0})
            ", UserIDS.Substring(1));

                // NyilvDatum stands in for Datum and HatSzam for Ugyiratszam. The clerk join uses
                // UgyintezoID, as in section 11. JogiSz names the body from JogiSzemelyID.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyhivGyamKirendeles");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 18.) GyHivIgazolatlanJelzesek
            {
                // School signals have no clerk, so DolgozoNev is NULL. JogiSz is the school,
                // reached through IskID, and TStatusz comes from GyHivKodTanuloiStatusz.
                string strSQL = String.Format(@"
                SELECT 'Igazolatlan jelzések' AS EllFormaTeljesNev,((EK.ID*100)+18) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,NULL AS HatKelte,NULL AS Ugyiratszam,NULL AS DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.Jelzes,EK.IskID,EK.IntezkIgenyel,EK.TanuloStatusz

                    ,JS.Nev AS JogiSz
                    ,ST.Nev AS TStatusz,ST.Ours AS STOurs
                FROM GyHivIgazolatlanJelzesek EK
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.IskID 
                LEFT OUTER JOIN GyHivKodTanuloiStatusz ST ON ST.ID=EK.TanuloStatusz
                WHERE EK.UgyfelID IN ({0})
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivIgazolatlanJelzesek");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 19.) GyHivHazKotEng
            {
                // A marriage case is picked up when either party is in the list. FieldName shows
                // the second party when that party is the listed client; otherwise it shows the
                // first. When both parties are listed, the second party is shown.
                string strSQL = String.Format(@"
                SELECT 'Házasságkötés engedélyezése' AS EllFormaTeljesNev,((EK.ID*100)+19) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev
                    ,CASE WHEN EK.Ugyfel2ID IN ({0}) THEN K1.UgyfelNev+' '+dbo.LongYearMonthDay2(K1.SzulIdo)
                        ELSE U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) END AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma
                    ,EK.AnyaKonyvVezetoID,EK.SzemelyesMeghallgatas,EK.KornyezetTanulmany,EK.Varandos,EK.HazassagMegtortent,EK.HazKotDatuma,EK.Ugyfel2ID
                    ,EK.GyvSzakell,EK.UgyintID,EK.VedVet

                    ,JS.Nev AS JogiSz
                FROM GyHivHazKotEng EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID
                LEFT OUTER JOIN SzeUgyfel K1 ON K1.UgyfelID=EK.Ugyfel2ID
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) OR EK.Ugyfel2ID IN ({0})
            ", UserIDS.Substring(1));

                // The same {0} list appears three times in this query, in the CASE and in both
                // WHERE conditions. Example with UserIDS ",5": a row with UgyfelID 5 and Ugyfel2ID
                // 9 shows client 5 through U, while a row with Ugyfel2ID 5 shows K1.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivHazKotEng");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 20.) GyHivCsalBelEr
            {
                // Domestic-violence cases add the proceeding court's name (ELBJogiSz, through
                // EljaroBirID) and the lawsuit and judgment fields to the stored table.
                string strSQL = String.Format(@"
                SELECT 'Családon belüli erőszak' AS EllFormaTeljesNev,((EK.ID*100)+20) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.KerelemID,EK.EljarasAllapot,EK.Meginditva,EK.LezarasDatum,EK.Feljegyzesek,EK.HatGyHivatalID,EK.HatSzam
                    ,EK.HatTipus,EK.HatJogero,EK.HatTartalma,EK.MegszHat,EK.MegszKelte,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.BantalmazoID
                    ,EK.Intezkedes,EK.HatForras,EK.KeresetLevSzam,EK.EljaroBirID,EK.KeresetlevelKelte,EK.IteletSzam,EK.IteletKelt,EK.BirDontes,EK.IteletJogero
                    ,EK.UgyintID

                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz
                FROM GyHivCsalBelEr EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.EljaroBirID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivCsalBelEr");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 21.) GyHivOrokbefGyerOrokbefNyilvMain
            {
                // There is no request join, so ElutasitasDatum is NULL. Three JogiSzemely joins
                // name the deciding office, the care institution (ELB, through GondIntezmenyID)
                // and the office of the temporary-placement decision (ATM).
                string strSQL = String.Format(@"
                SELECT 'Örökbefogadhatóvá nyilvánítás' AS EllFormaTeljesNev,((EK.ID*100)+21) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.RogzitoID,EK.UgyfelID,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.HatTartalmaOrokbef,EK.AtmNevHatGyHivatalID
                    ,EK.AtmNevHatKelte,EK.AtmNevHatSzama,EK.AtmNevHatJogero,EK.EsetiGID,EK.EsetiHatSzama,EK.EsetiHatKelte,EK.EsetiHatJogero,EK.Kepviselo1ID
                    ,EK.Kepviselo1Titulus,EK.GondozTip,EK.GondozoID,EK.GondIntezmenyID,EK.HatTipus,EK.KapcstSzunVKorl,EK.KapcstKorlOka,EK.KapcstSzunModja
                    ,EK.KapcstSzunHonap,EK.UgyintID,EK.Lezart,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.SzuloiFelJog,EK.SzuloiNyilatk

                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz,ATM.Nev AS ATMJogiSz
                FROM GyHivOrokbefGyerOrokbefNyilvMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.GondIntezmenyID 
                LEFT OUTER JOIN JogiSzemely ATM ON ATM.JogiSzemelyID=EK.AtmNevHatGyHivatalID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivOrokbefGyerOrokbefNyilvMain");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 22.) GyHivGyamGondAlattMain
            {
                // MHSZJogiSz names the body that decided the termination, through MegszHatSzerv.
                // Both guardians' type and relationship fields go to the stored table only.
                string strSQL = String.Format(@"
                SELECT 'Gyámság alatt áll' AS EllFormaTeljesNev,((EK.ID*100)+22) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam
                    ,EK.HatJogero,EK.KerelemID,EK.MegszHat,EK.MegszKelte,EK.MegszEredmeny,EK.LezarasDatum,EK.HatTipus,EK.HatTartalma,EK.HTartMinoseg
                    ,EK.HGyamVGondnok,EK.GyamrOka,EK.GyRendHTartMinoseg,EK.GondnTipBirosagiIteletSzam
                    ,EK.LeltarozottVagyon,EK.MegszJogero,EK.MegszOka,EK.MegszHatSzerv,EK.KovFelulVizs,EK.Feljegyzesek
                    ,EK.Kirugas,EK.KirugGyamOka,EK.GyamtiszMegsz,EK.GyamtiszMegszSzama
                    ,EK.GyamtiszMegszKelte,EK.GyamtiszMegszJogeros,EK.GyamTipus,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.HTartMinoseg2,EK.HGyamVGondnok2
                    ,EK.GyamTipus2,EK.UgyintID,EK.GyamFoTipus,EK.GyamFoTipus2

                    ,JS.Nev AS JogiSz,MHSZ.Nev AS MHSZJogiSz
                FROM GyHivGyamGondAlattMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely MHSZ ON MHSZ.JogiSzemelyID=EK.MegszHatSzerv 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivGyamGondAlattMain");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 22.1) GyHivGyamGondAlattMain EloField
                {
                    // These IDs have no detail query here. They feed the FGyamGondAlattID clause
                    // of the review query.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRHh in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRHh["ID"].ToString());
                        }
                    }
                    // Example: guardianship rows with IDs 4 and 6 set this to ",4,6", which the
                    // review section turns into FGyamGondAlattID IN (4,6).
                    GyamGondAlattIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region 23.) GyHivUtogondozoiMain
            {
                // Aftercare records carry many care-form flags (the EllForm columns) for the
                // stored table only. ELBJogiSz names the non-family placement through
                // ElhelyezesNemTermID.
                string strSQL = String.Format(@"
                SELECT 'Utógondozói ellátás' AS EllFormaTeljesNev,((EK.ID*100)+23) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.MegszHat
                    ,EK.MegszKelte,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma
                    ,EK.MegszJogero,EK.KovFelulVizs,EK.EllFormEtk,EK.EllFormRuhazat,EK.EllFormEu,EK.EllFormGond,EK.EllFormNevel,EK.EllFormLakhat,EK.EllFormTana
                    ,EK.EllFormSny,EK.Elhelyezes,EK.ElhTipus,EK.ElhelyezesTermID,EK.ElhelyezesNemTermID,EK.Kezdete,EK.Vege,EK.Jogcim,EK.IsmeteltElrend
                    ,EK.CselKepKorlatozo,EK.KizaroGondnoksag,EK.GondnokID,EK.StatMegszOka,EK.UgyintID

                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz
                FROM GyHivUtogondozoiMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.ElhelyezesNemTermID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivUtogondozoiMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");

                #region 23.1) GyHivUtogondozoiMain
                {
                    // The two fee tables point to the aftercare record through FKID2 and FKID1.
                    // These IDs are not kept for the review query.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRif in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRif["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            string strSQL2 = string.Format(@"
                            SELECT ID,AnyaOsszeg,AnyaHatSzam,AnyaHatKelte,AnyaHatJogeros,FKID2 FROM GyHivUtoGondAnyusDijfizus
                            WHERE FKID2 IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivUtoGondAnyusDijfizus");


                            strSQL2 = string.Format(@"
                            SELECT ID,ApaOsszeg,ApaHatSzam,ApaHatKelte,ApaHatJogeros,FKID1 FROM GyHivUtoGondApusDijfizus
                            WHERE FKID1 IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT3, "GyHivUtoGondApusDijfizus");
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region 24.) GyHivNevFelugyeletMain
            {
                // Educational-supervision records name both the deciding office (JogiSz) and the
                // court (ELBJogiSz, through BirosagID).
                string strSQL = String.Format(@"
                SELECT 'Nevelési felügyelet' AS EllFormaTeljesNev,((EK.ID*100)+24) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.MegszHat
                    ,EK.MegszKelte,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma
                    ,EK.KovFelulVizs,EK.BirDontes,EK.MegszOk,EK.Intezkedes,EK.BirosagID,EK.IteletSzama,EK.IteletKelte,EK.IteletJogeros,EK.MegszJogero
                    ,EK.BirnakKuldDatuma,EK.BirDontese,EK.IsmeteltElr,EK.UgyintID

                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz
                FROM GyHivNevFelugyeletMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.BirosagID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivNevFelugyeletMain");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 24.1) GyHivNevFelugyeletMain EloField
                {
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRmc in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRmc["ID"].ToString());
                        }
                    }
                    NevFelugyeletIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region 25.) GyHivIdeiglHatElhMain
            {
                // Six JogiSzemely joins name offices, courts and care places under distinct
                // aliases, so their Nev columns do not collide in the stored table.
                string strSQL = String.Format(@"
                SELECT 'Ideiglenes hatályú elhelyezés' AS EllFormaTeljesNev,((EK.ID*100)+25) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.GondozasTipus,EK.Gondozas_TermSzemelyID,EK.Gondozas_IntezmenyID,EK.HatGyHivatalID,EK.HatSzam
                    ,EK.ElhelyezesID,EK.ElhMegvalt_GyHivID,EK.ElhMegvalt_Hatszam,EK.ElhMegvalt_HatKelte,EK.ElhMegvalt_Jogero,EK.ElhMegvalt_Indoka
                    ,EK.SzuloiMegsz_KeresetlevelSzam,EK.SzuloiMegsz_KeresetlevelKelte,EK.SzuloiMegsz_BirosagID,EK.SzuloiMegsz_IteletSzam
                    ,EK.SzuloiMegsz_IteletKelt,EK.SzuloiMegsz_IteletJogero,EK.SzuloiMegsz_BirDontes,EK.Elh_KeresetlevelSzam,EK.Elh_KeresetlevelKelt
                    ,EK.Elh_BirosagID,EK.Elh_IteletSzam,EK.Elh_IteletKelt,EK.Elh_IteletJogero,EK.Elh_BirDontes,EK.EljarasAllapot,EK.Meginditva,EK.KerelemID
                    ,EK.Gondozas_LakasOtthonID,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatJogero,EK.HatTartalma,EK.MegszHat,EK.MegszKelte,EK.MegszJogero
                    ,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo2ID,EK.Kepviselo1Titulus,EK.Kepviselo2Titulus,EK.StatEljMegszunt,EK.GondKezd,EK.UgyintID
                    ,EK.SzuloiMegszSzulo,EK.Elh_Helye,EK.Elh_HelyeHarmadikSz,EK.EljMegszuntEsIntezkedes,EK.EljMegszuntEsVedelembeVet
                    ,EK.EljMegszuntEsGyermjAlapellatas,EK.MPartfogas,EK.JavIntezetID

                    ,JS.Nev AS JogiSz,SZJ.Nev AS SZJogiSz,GIJ.Nev AS GIJogiSz,GLJ.Nev AS GLJogiSz,EBJ.Nev AS EBJogiSz,EMJ.Nev AS EMJogiSz
                FROM GyHivIdeiglHatElhMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely SZJ ON SZJ.JogiSzemelyID=EK.SzuloiMegsz_BirosagID 

                LEFT OUTER JOIN JogiSzemely GIJ ON GIJ.JogiSzemelyID=EK.Gondozas_IntezmenyID 
                LEFT OUTER JOIN JogiSzemely GLJ ON GLJ.JogiSzemelyID=EK.Gondozas_LakasOtthonID 

                LEFT OUTER JOIN JogiSzemely EBJ ON EBJ.JogiSzemelyID=EK.Elh_BirosagID 
                LEFT OUTER JOIN JogiSzemely EMJ ON EMJ.JogiSzemelyID=EK.ElhMegvalt_GyHivID 

                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivIdeiglHatElhMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");

                #region 25.1) GyHivIdeiglHatElhMegv GyHivIdeiglHatElhMain EloField
                {
                    // Change-of-placement rows are matched on IdeiglHatElhID. This list is not
                    // kept for the review query.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRnr in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRnr["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            // Each change row also gets the name of its deciding body through
                            // MJogiszID.
                            string strSQL2 = string.Format(@"
                            SELECT EK.ID,EK.IdeiglHatElhID,EK.MHatTipus,EK.MHatKelt,EK.MHatSzama,EK.MIntezkedes,EK.MElhelyezes,EK.MUgyfelID,EK.MJogiszID
                                ,EK.MElhMegvalt_Indoka,EK.MHatJogero,EK.HatEredmeny
                                ,JS.Nev AS JogiSz
                            FROM GyHivIdeiglHatElhMegv EK
                            LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.MJogiszID 
                            WHERE IdeiglHatElhID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivIdeiglHatElhMegv");
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region 26.) GyHivVedelembeVetelMain
            {
                // Besides the names of the office, school, dormitory and kindergarten, two
                // code-table joins add the reason (VedOKA) and the review outcome (VedKIM), each
                // with its KshID.
                string strSQL = String.Format(@"
                SELECT 'Védelembe vétel' AS EllFormaTeljesNev,((EK.ID*100)+26) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.CsaladGondozoID
                    ,EK.EgeszsegiAllapot,EK.Tanulmany,EK.KerelemID,EK.MegszHat,EK.MegszKelte,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo1Titulus
                    ,EK.LezarasDatum,EK.KshVedVetOkaID,EK.KshFelulvKimenetelID,EK.IskolaID,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma,EK.KovFelulVizs
                    ,EK.MegszJogero,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.KshFelulvIntezk,EK.VedonoID,EK.GyermekOrvosID,EK.UgyintID,EK.ApaGyermekkelEl
                    ,EK.KoznevIntTipus,EK.OviID,EK.KollegiumID,EK.MegszOka2,EK.MPSzama,EK.MPKelte,EK.MPJogero,EK.IskSzun,EK.MPPartfogoID,EK.MPKovFelulv
                    ,EK.AtmGKerKelte,EK.AtmGHobbit,EK.MPMegszHatszam,EK.MPMegszKelte,EK.MPMegszJogero

                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz,KOLJ.Nev AS KOLJogiSz,OVIJ.Nev AS OVIJogiSz
                    ,OKA.nev AS VedOKA,OKA.KshID AS OkaKSH
                    ,KIM.nev AS VedKIM,KIM.KshID AS KimKSH
                FROM GyHivVedelembeVetelMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.IskolaID 
                LEFT OUTER JOIN JogiSzemely KOLJ ON KOLJ.JogiSzemelyID=EK.KollegiumID
                LEFT OUTER JOIN JogiSzemely OVIJ ON OVIJ.JogiSzemelyID=EK.OviID

                LEFT OUTER JOIN GyHivKodVedelembeVetelOka OKA ON OKA.ID=EK.KshVedVetOkaID
                LEFT OUTER JOIN GyHivKodFelulvKimenetele KIM ON KIM.ID=EK.KshFelulvKimenetelID

                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivVedelembeVetelMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 26.1) GyHivVedelembeVetelMain
                {
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRps in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRps["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            // Reasons and ordered measures both point to the record through
                            // FVedVetID. Each is joined to its own code table for the name and the
                            // statistics code.
                            string strSQL2 = string.Format(@"
                            SELECT O.ID,O.FVedVetID,O.FOkaID,NVO.Nev AS NVONev,NVO.KshID AS NVOKshID
                            FROM GyHivVedelembeVetelOkok O
                            LEFT OUTER JOIN GyHivKodVedelembeVetelOka NVO ON NVO.ID=O.FOkaID
                            WHERE FVedVetID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivVedelembeVetelOkok");


                            strSQL2 = string.Format(@"
                            SELECT O.ID,O.FVedVetID,O.FElrIntID
                                ,NVO.Nev AS NVONev,NVO.KshID AS NVOKshID
                            FROM GyHivVedVetElrendeltIntezkedesek O
                            LEFT OUTER JOIN GyHivKodVedVetElrendeltInt NVO ON NVO.ID=O.FElrIntID
                            WHERE FVedVetID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT3, "GyHivVedVetElrendeltIntezkedesek");
                        }
                    }
                    // This feeds the FVedelembeVetelID clause of the review query.
                    VedelembeVetelIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region 27.) GyHivKkVagyoniMain
            {
                // Property records have no decision date and no request join. IratSzam is aliased
                // to Ugyiratszam and is also returned under its own name.
                string strSQL = String.Format(@"
                SELECT 'Vagyoni adatok' AS EllFormaTeljesNev,((EK.ID*100)+27) AS FieldID,NULL AS ElutasitasDatum
                    ,EK.Datum,NULL AS HatKelte,EK.IratSzam AS Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.Feljegyzesek,EK.VagyonKezeloID,EK.VagyonKezeloJogallas
                    ,EK.VagyonJuttatoNyilatk,EK.ErintettVagyontargyak,EK.GondnokoltOnJogu,EK.IratSzam,EK.Kepviselo1Valtozas,EK.Kepviselo2ID,EK.Kepviselo2Titulus
                    ,EK.VagyonKezelo2ID,EK.VagyonKezelo2Jogallas,EK.KKVagyGondn,EK.KozrVagyoni,EK.KozrHagyateki,EK.HagyatekiSzama,EK.KozrEgyeb,EK.IngoVagyonUgy
                    ,EK.IngatlanVagyonUgy,EK.VagyoniErtekUgy,EK.MegszunNagykValas,EK.VagyonAtadas,EK.MegszVegzesSzam,EK.JogNyilHatJogero,EK.MegszOka,EK.UgyintID

                FROM GyHivKkVagyoniMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivKkVagyoniMain");

                DataTable DTU= transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");
            }
            #endregion

            #region 28.) GyHivGondnoksagMain
            {
                // Guardianship (gondnokság) records name the deciding office, the court of the
                // ruling (ELB, through GondnTipBirosagID) and the terminating body (MSZJ, through
                // MegszHatSzerv).
                string strSQL = String.Format(@"
                SELECT 'Gondnokság alatt áll' AS EllFormaTeljesNev,((EK.ID*100)+28) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam
                    ,EK.HatJogero,EK.KerelemID,EK.MegszHat,EK.MegszKelte,EK.MegszEredmeny,EK.LezarasDatum,EK.HatTipus,EK.HatTartalma,EK.HGyamVGondnok
                    ,EK.GondnTipus,EK.GondnTipBirosagID,EK.GondnTipBirosagiIteletSzam,EK.GondnTipBirosagiIteletKelte,EK.GondnTipBirosagiIteletJogero
                    ,EK.GondnTipBirosagiIteletFelulv,EK.TobbesGondnokID,EK.TobbesGondnokHozzatartMinoseg,EK.LeltarozottVagyon,EK.MegszJogero,EK.MegszOka
                    ,EK.MegszHatSzerv,EK.KovFelulVizs,EK.Feljegyzesek,EK.Kirugas,EK.KirugGondnOka,EK.GondnModositas,EK.GondnModositasTip,EK.GondnMegszBirSzama
                    ,EK.GondnMegszBirKelte,EK.GondnMegszBirJogeros,EK.GondnMunkadij,EK.GondnMunkadijOsszeg,EK.GondnMunkadijSzama,EK.GondnMunkadijKelte
                    ,EK.GondnMunkadijJogeros,EK.GondnTipBirosagiIteletEredmenye,EK.GondnTipKorlatozo,EK.GondnTipGondEllato,EK.SzamadasID,EK.SzamadKot,EK.Passziv
                    ,EK.KirGyamHatszam,EK.KirGyamHatKelte,EK.KirGyamHatJogeros,EK.UgyintID,EK.GondnTipBirosagiIteletFeljegyzes,EK.Valasztojog
                    ,EK.Kepviselo1HTartMinoseg,EK.Kepviselo1HTartMinoseg,EK.FejlRendell,EK.MentAll,EK.TartBentlakIntEl,EK.VerSzCsalKorEl,EK.SajOtthEl,EK.VJogKizaras


                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz,MSZJ.Nev AS MSZJogiSz
                FROM GyHivGondnoksagMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.GondnTipBirosagID 
                LEFT OUTER JOIN JogiSzemely MSZJ ON MSZJ.JogiSzemelyID=EK.MegszHatSzerv 

                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivGondnoksagMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region GyHivGondnoksagMain
                {
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRtx in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRtx["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            // Guardian appointments are matched on GKirFKID, and each row keeps
                            // the guardian, the decision number, the date and the finality.
                            string strSQL2 = string.Format(@"
                            SELECT ID,GKirFKID,GKirGondnokID,GKirHatSzam,GKirHatKelte,GKirHatJogeros,GKirGondTipus,GKirGondHtartMinoseg 
                            FROM GyHivGondnoksagGondnKirend
                            WHERE GKirFKID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivGondnoksagGondnKirend");
                        }
                    }
                    // This feeds the FGondnoksID clause of the review query.
                    GondnoksIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region 29.) GyHivNevelesbeVettMain
            {
                // Three code-table joins resolve the ending reason (NMO), the prior history (NVE)
                // and the reason for taking into care (NVO). NVE and NVO read the same table
                // GyHivNevelesVetOka through different columns, so their outputs are prefixed
                // apart.
                string strSQL = String.Format(@"
                SELECT 'Nevelésbe vétel' AS EllFormaTeljesNev,((EK.ID*100)+29) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.MegszHat
                    ,EK.MegszKelte,EK.MegszEredmeny,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma
                    ,EK.GondSzuks,EK.VagyonRend,EK.Elhelyezes,EK.ElhTipus,EK.SzuloiFJogMegszunt,EK.SzuloiFJogMegszHatsz,EK.MegszJogero,EK.KovFelulVizs
                    ,EK.Kapcstart,EK.ElhelyezesTermID,EK.ElhelyezesNemTermID,EK.Megszoka,EK.NevelesVetOka,EK.NevelesElozmeny,EK.EgyebOka,EK.KovSzamadas
                    ,EK.Orokbefogadhato,EK.UgyintID,EK.SzulokKapcs,EK.GyElhelyezesSzama,EK.GyElhelyezesKelte,EK.GyElhelyezesJogeros,EK.DontesJelleg
                    ,EK.ElhelyezesNSZ,EK.ElhelyezesGYO,EK.MPSzama,EK.MPKelte,EK.MPJogero,EK.MPPartfogoID,EK.MPKovFelulv,EK.MegszOrokbefoHatSzam
                    ,EK.MegszOrokbefoHatKelt,EK.MegszOrokbefoHatJogeros,EK.CanOrokbeFogiSzama,EK.CanOrokbeFogiKelte,EK.CanOrokbeFogiJoge
                    ,EK.CanOrokbeFogiVege,EK.CanOrokbeFogiHosszabb,EK.MPMegszHatszam,EK.MPMegszKelte,EK.MPMegszJogero

                    ,JS.Nev AS JogiSz,ELB.Nev AS ELBJogiSz

                    ,NMO.Nev AS MegszokaNev,NMO.Ours AS MegszokaOurs
                    ,NVE.Nev AS NVENev,NVE.KshID AS NVEKshID,NVE.AtmenetiTartos AS NVEAtmT
                    ,NVO.Nev AS NVONev,NVO.KshID AS NVOKshID,NVO.AtmenetiTartos AS NVOAtmT
                FROM GyHivNevelesbeVettMain EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN JogiSzemely ELB ON ELB.JogiSzemelyID=EK.ElhelyezesNemTermID 

                LEFT OUTER JOIN GyHivNevelesVetMegszoka NMO ON NMO.ID=EK.Megszoka
                LEFT OUTER JOIN GyHivNevelesVetOka NVE ON NVE.ID=EK.NevelesElozmeny
                LEFT OUTER JOIN GyHivNevelesVetOka NVO ON NVO.ID=EK.NevelesVetOka

                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivNevelesbeVettMain");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 29.1) GyHivNevVetOkok GyHivNevVetGondDijak GyHivNevVetGondDijakApa GyHivNevVetGondDijakEgyeb GyHivNevVetSzamadas
                {
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRmu in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRmu["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            // The five detail tables each use a different foreign-key column
                            // (FNevVetID, FNevVetID2, FNevVetID3, FNevVetID4 and FNevelesVetID)
                            // for the same list of main IDs.
                            string strSQL2 = string.Format(@"
                            SELECT O.ID,FNevVetID,OkaID,NVO.Nev AS NVONev,NVO.KshID AS NVOKshID,NVO.AtmenetiTartos AS NVOAtmT FROM GyHivNevVetOkok O
                            LEFT OUTER JOIN GyHivNevelesVetOka NVO ON NVO.ID=O.OkaID
                            WHERE FNevVetID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivNevVetOkok");


                            strSQL2 = string.Format(@"
                            SELECT ID,FNevVetID2,FDijfAnyaOsszeg,FDijfAnyaKezd,FDijfAnyaVeg,HatSzama,HatKelte,HatJogero FROM GyHivNevVetGondDijak 
                            WHERE FNevVetID2 IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT3, "GyHivNevVetGondDijak");


                            strSQL2 = string.Format(@"
                            SELECT ID,FNevVetID3,FDijfApaOsszeg,FDijfApaKezd,FDijfApaVeg,ApaHatSzama,ApaHatKelte,ApaHatJogero FROM GyHivNevVetGondDijakApa
                            WHERE FNevVetID3 IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT4 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT4, "GyHivNevVetGondDijakApa");


                            // The fees of other relatives also resolve the kind of relationship
                            // from SzeRokoniAg as RokoniAg.
                            strSQL2 = string.Format(@"
                        SELECT EK.ID,EK.FNevVetID4,EK.FDijfEgyebOsszeg,EK.FDijfEgyebKezd,EK.FDijfEgyebVeg,EK.FRokoniAg,EK.FHozzatartID,EK.EgyebHatSzama
                            ,EK.EgyebHatKelte,EK.EgyebHatJogero 
                            ,U.MEGNEVEZES AS RokoniAg
                        FROM GyHivNevVetGondDijakEgyeb EK
                        LEFT OUTER JOIN SzeRokoniAg U ON U.ID=EK.FRokoniAg
                        WHERE FNevVetID4 IN ({0})
                        ", FKSSQLS.Substring(1));

                            DataTable DT5 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT5, "GyHivNevVetGondDijakEgyeb");


                            // The accounting rows name the office through FSzamHivatal.
                            strSQL2 = string.Format(@"
                        SELECT EK.ID,EK.FNevelesVetID,EK.FSzamModja,EK.FSzamHatIdo,EK.FSzamHivatal,EK.FSzamHatSzama,EK.FSzamHatKelt,EK.FSzamHatEredm

                            ,JS.Nev AS JogiSz
                        FROM GyHivNevVetSzamadas EK
                        LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.FSzamHivatal 
                        WHERE FNevelesVetID IN ({0})
                        ", FKSSQLS.Substring(1));

                            DataTable DT6 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT6, "GyHivNevVetSzamadas");
                        }
                    }
                    // This feeds the FNevelesbeVettID clause of the review query.
                    NevelesbeVettIDS = FKSSQLS;
                }
                #endregion
            }
            #endregion

            #region GyHivSzuloiKapcsolatt
            {
                // This is section 30, and it uses suffix 30 in FieldID.
                string strSQL = String.Format(@"
                SELECT 'Kapcsolattartás' AS EllFormaTeljesNev,((EK.ID*100)+30) AS FieldID,K.ElutasitasDatum
                    ,EK.Datum,EK.HatKelte,EK.Ugyiratszam,DolgozoNev,U.UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName

                    ,EK.ID,EK.UgyfelID,EK.RogzitoID,EK.EljarasAllapot,EK.Meginditva,EK.HatGyHivatalID,EK.HatSzam,EK.HatJogero,EK.KerelemID,EK.MegszHat
                    ,EK.MegszKelte,EK.MegszEredmeny,EK.LezarasDatum,EK.Feljegyzesek,EK.HatTipus,EK.HatTartalma,EK.KovFelulVizs,EK.GyermekHelye,EK.KapcstJogosult
                    ,EK.KapcstJogEgyeb,EK.KapcstSzab,EK.Intezkedes,EK.UjraSzabalyozas,EK.PanaszTevo,EK.PanaszKelte,EK.PanaszOka,EK.PanaszIsmetlSzama
                    ,EK.Intezkedes2,EK.IntEgyeb,EK.KapcstJogosultID,EK.Kepviselo1ID,EK.Kepviselo1Titulus,EK.Kepviselo2ID,EK.Kepviselo2Titulus,EK.Szakellatas
                    ,EK.Felugyelt,EK.GondHelyenSzab,EK.IgazoltKoltsegek,EK.GyJoletKozr,EK.GyJKapcsUgyeletKozr,EK.UgyintID,EK.BirUgyszam,EK.BirKelte
                    ,EK.BirJogero,EK.KozvEKozvetitok,EK.KozvEDijKotEredmenytelen,EK.KozvEKoltsegMentesitett,EK.KozvETipus,EK.KozvEljaras
                    ,EK.KozvEElrendeles,EK.KozvEKozvID

                    ,JS.Nev AS JogiSz
                FROM GyHivSzuloiKapcsolatt EK
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=EK.UgyintID
                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=EK.UgyfelID

                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=EK.HatGyHivatalID 
                LEFT OUTER JOIN GyHivKerelemMain K ON K.ID = EK.KerelemID

                WHERE EK.UgyfelID IN ({0}) 
            ", UserIDS.Substring(1));

                // Contact-arrangement cases follow the common pattern with the request join. The
                // mediation columns (KozvE) and the complaint columns go only to the stored table.
                DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                    , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                adatok.addKeyTables(DT1, "GyHivSzuloiKapcsolatt");

                DataTable DTU = transformTable(DT1, DT);
                DTM = Fuggvenyek.DBFuncs.union(DTM,DTU,"FieldID");


                #region 30.1) GyHivKapcstBirsagok GyHivSzuloiKapcsolatt
                {
                    // Fines are matched on FKID. This list is not kept for the review query.
                    string FKSSQLS = "";
                    if (DT1 != null && DT1.Rows.Count > 0)
                    {
                        foreach (DataRow DRbd in DT1.Rows)
                        {
                            FKSSQLS += string.Format(",{0}", DRbd["ID"].ToString());
                        }

                        if (FKSSQLS.Length > 0)
                        {
                            string strSQL2 = string.Format(@"
                            SELECT ID,Kiszabott,Befizetett,Vegrehajtott,Datum,FKID FROM GyHivKapcstBirsagok
                            WHERE FKID IN ({0})
                            ", FKSSQLS.Substring(1));

                            DataTable DT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL2, null
                                , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                            adatok.addKeyTables(DT2, "GyHivKapcstBirsagok");
                        }
                    }
                }
                #endregion
            }
            #endregion


            #region 31.) GyHivFelulv
            { 
                // Each list with at least one ID adds an " OR column IN (...)" clause. A length of
                // 1 or less means no ID was collected. For example, if only NevelesbeVettIDS is
                // ",7,9", StrW becomes " OR FNevelesbeVettID IN (7,9)".
                String StrW="";
                // The clauses are added in a fixed order. Because they are joined by OR, the order
                // does not change which review rows match.
                if (NevelesbeVettIDS.Length > 1)
                {
                    StrW += string.Format(" OR FNevelesbeVettID IN ({0})", NevelesbeVettIDS.Substring(1));
                }
                if (CsalPotTermIDS.Length > 1)
                {
                    StrW += string.Format(" OR FCsalPotTermID IN ({0})", CsalPotTermIDS.Substring(1));
                }
                if (VedelembeVetelIDS.Length > 1)
                {
                    StrW += string.Format(" OR FVedelembeVetelID IN ({0})", VedelembeVetelIDS.Substring(1));
                }
                if (GondnoksIDS.Length > 1)
                {
                    StrW += string.Format(" OR FGondnoksID IN ({0})", GondnoksIDS.Substring(1));
                }
                if (CsalFogIDS.Length > 1)
                {
                    StrW += string.Format(" OR FCsalFogID IN ({0})", CsalFogIDS.Substring(1));
                }
                if (GyamGondAlattIDS.Length > 1)
                {
                    StrW += string.Format(" OR FGyamGondAlattID IN ({0})", GyamGondAlattIDS.Substring(1));
                }
                if (IskolaztatIDS.Length > 1)
                {
                    StrW += string.Format(" OR FIskolaztatID IN ({0})", IskolaztatIDS.Substring(1));
                }
                if (NevFelugyeletIDS.Length > 1)
                {
                    StrW += string.Format(" OR FNevFelugyeletID IN ({0})", NevFelugyeletIDS.Substring(1));
                }
                if (OrokbefogadasElottIDS.Length > 1)
                {
                    // Unlike the other eight columns in this clause list, this one has no ID
                    // suffix, but it still takes the section 11 main IDs.
                    StrW += string.Format(" OR FOrokbefogadasElott IN ({0})", OrokbefogadasElottIDS.Substring(1));
                }

                // When no case type produced IDs, the review query is skipped entirely, and no
                // GyHivFelulv table is stored.
                if(StrW.Length>0)
                {
                    // This drops the leading " OR " so the WHERE clause starts with the first
                    // condition. For example, " OR A IN (1) OR B IN (2)" becomes "A IN (1) OR B IN
                    // (2)".
                    StrW = Fuggvenyek.StringFunctions.OtherTransformFunctions.cutFirst(StrW," OR ");

                    // StrW is wrapped in parentheses in the WHERE clause. A review row is read if
                    // any of its foreign keys points to a collected main record.
                    string strSQL = String.Format(@"
                    SELECT O.FelulvID,O.FelulvHatSzam,O.FelulvKelte,O.FelulvEredmeny,O.FVedelembeVetelID,O.FelulvHatTipus,O.FNevelesbeVettID,O.FGyamGondAlattID
                        ,O.FNevFelugyeletID,O.FCsalFogID,O.FCsalPotTermID,O.FelulvJogero,O.FIskolaztatID,O.FIskolaztSzunetEredmenyStat
                        ,O.FVegzoSzerv,O.FelulvEredmeny2,O.FelulvIdeighatDontes,O.FIdeiglHatFenntKezdete,O.FIdeiglHatFenntVege,O.FIdeiglHatFenntOka,O.FGondnoksID
                        ,O.FOrokbefogadasElott,O.HivatalID,O.FelulvBirDontesTart

                        ,JS.Nev AS JogiSz
                        FROM GyHivFelulv O
                    LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=O.HivatalID 
                    WHERE ({0})
                    ", StrW);

                    DataTable DT1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, null
                        , null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
                    adatok.addKeyTables(DT1, "GyHivFelulv");
                }
            }
            #endregion

            // The panel is hidden when no section produced grid rows, which includes the case
            // where DTM was never created.
            PanelGyhivEllatas.Visible = ((DTM != null) && (DTM.Rows.Count > 0));
            // All collected tables are stored under the current module ID for the transfer step.
            // This happens before the grid is refreshed.
            ServerVariables.Store.storeLocalParams<Datas>(Page, "",WebIKSZ.getModulIDStat().ToString(), adatok);

            // The grid shows the merged summary rows only. Detail tables and the review rows are
            // not shown in it.
            refresh(DTM, this.GridViewGyhivEllatas, null);
        }

        #endregion
    }
}
