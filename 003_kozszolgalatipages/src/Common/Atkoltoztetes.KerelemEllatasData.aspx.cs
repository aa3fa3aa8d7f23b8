/*
 * Loads a client's applications and benefit admissions into two grids on the relocation page. Both
 * loaders first reduce the comma-separated client ID list to numeric entries, then build SQL
 * joining the main table to its lookup tables and fetch a DataTable. Each loader puts its table
 * into the shared adatok object, stores the whole object again under the current module ID, and
 * rebinds its grid. The admissions loader runs a preliminary query so that admissions linked
 * through repayment records are listed alongside the clients' own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.Classes;
using Fuggvenyek;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Keeps only the entries that parse as long and returns them joined with a leading comma,
        /// for example " 12, abc ,7" gives ",12,7". A null or empty input is returned unchanged.
        /// </summary>
        private static string onlyNumericIds(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Receives only the TryParse output; the parsed value itself is not used.
            long id;
            IEnumerable<string> parts = ids.Split(',')
                .Select(p => p.Trim())
                .Where(p => long.TryParse(p, out id));
            // Callers depend on the leading comma and strip it with Substring(1) before using the
            // list in an SQL IN clause.
            return "," + string.Join(",", parts);
        }

        /// <summary>
        /// Builds the application table, including its status icon URL, and shows PanelKerelem only
        /// when at least one row comes back.
        /// </summary>
        private void setKerelemDataTables(SqlConnection con, string UserIDS)
        {
            // After filtering, UserIDS.Substring(1) yields a bare list such as "12,7", and that
            // list is placed straight into the query text.
            UserIDS = onlyNumericIds(UserIDS);
            // The IS NOT NULL checks in the WHERE clause drop any row whose form or legal-basis
            // join failed, so those two LEFT joins act as inner joins. Form rows may match the
            // current DB type or type 2. An Allapot value not listed in the CASE gives a NULL URL.
            string Szuro = $@"
                SELECT T.EllFormaID,T.KerelemID AS FieldID
                    ,dbo.LongYearMonthDay2(T.BeadasDatuma) AS BeadasDatuma,T.UgyfelID,T.JogcimID,T.ModulID,T.Ugyiratszam
                    ,T.UgyintezoID,T.RokoniAgID,T.ElutOkaID,T.EljarasiCselekmenyID,T.JogiSzemelyID 

                    ,EllFormaTeljesNev,JogcimTeljesNev,DolgozoNev,EllForma,UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName
                    ,RA.MEGNEVEZES AS RokoniAg,EO.NEV AS ElutOka,EC.Megnevezes AS Cselekm,JS.Nev AS JogiSz
                    ,CASE
                        WHEN Allapot = 'M' THEN '~/images_elemek/KSZH_KERELEM_RED2.png' 
                        WHEN Allapot = 'N' THEN '~/images_elemek/KSZH_KERELEM_RED.png' 
                        WHEN Allapot = 'E' THEN '~/images_elemek/KSZH_KERELEM_PURPLE.png' 
                        WHEN Allapot = 'F' THEN '~/images_elemek/KSZH_KERELEM_GREEN.png'                           
                        WHEN Allapot = 'A' THEN '~/images_elemek/KSZH_KERELEM_BLUE.png'
                        END AS URL,uj.Folyositas
                FROM EllKerelem T
                LEFT OUTER JOIN EllForma EF ON T.EllFormaID=EF.EllFormaID AND EF.DBTipus IN ({MyMasterPage.getDBTipus()},2)                
                LEFT OUTER JOIN EllJogcim uj ON T.JogcimID = uj.JogcimID AND uj.DBTipus = {MyMasterPage.getDBTipus()}
                LEFT OUTER JOIN Dolgozo ON T.UgyintezoID=DolgozoID
                LEFT OUTER JOIN SzeUgyfel U ON T.UgyfelID=U.UgyfelID 
                LEFT OUTER JOIN SzeRokoniAg RA ON RA.ID=T.RokoniAgID 
                LEFT OUTER JOIN EllElutasitasOka EO ON EO.ID=T.ElutOkaID 
                LEFT OUTER JOIN EllKerelemEljarasiCselekmeny EC ON EC.ID=T.EljarasiCselekmenyID 
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=T.JogiSzemelyID 
                WHERE T.UgyfelID IN ({UserIDS.Substring(1)}) AND EF.EllFormaID IS NOT NULL AND uj.JogcimID IS NOT NULL
                ORDER BY BeadasDatuma DESC
            ";
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, Szuro, null, null, null, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page), 0);
            // A null result counts as no rows, so the panel is hidden.
            PanelKerelem.Visible = dt != null && dt.Rows.Count > 0;
            adatok.Kerelem = dt;
            // The whole adatok object is stored, so any table already set by the other loader is
            // stored with it.
            ServerVariables.Store.storeLocalParams<Datas>(Page, "", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(dt, GridViewKerelem);
        }

        /// <summary>
        /// Selects admissions of the given clients plus admissions that repayment records link back
        /// to through OldFelvetelID, then fills GridViewEllatas.
        /// </summary>
        private void setEllatasDataTables(SqlConnection con, string UserIDS)
        {
            UserIDS = onlyNumericIds(UserIDS);
            // Stays empty when no linked admissions exist, and then the main query filters on
            // client IDs alone.
            string ellsOk = "";
            // Returns ELL_Visszafizetendo.FelvetelID values whose old admission belongs to one of
            // the clients and has a form and legal basis that match.
            string EllatasFelvetelek = $@"
                SELECT V.FelvetelID FROM ELL_Visszafizetendo V
                LEFT OUTER JOIN EllFelvetel F ON V.OldFelvetelID=F.FelvetelID
                LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID AND EF.DBTipus IN ({MyMasterPage.getDBTipus()},2)    
                LEFT OUTER JOIN EllJogcim J ON F.JogcimID = J.JogcimID AND J.DBTipus = {MyMasterPage.getDBTipus()}
                WHERE V.OldFelvetelID IS NOT NULL AND F.UgyfelID IN ({UserIDS.Substring(1)}) AND EF.EllFormaID IS NOT NULL AND J.JogcimID IS NOT NULL";
            DataTable dtOld = DBFuncs.getValueFromSqlCon<DataTable>(con, EllatasFelvetelek, null, null, null, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page), 0);
            if (dtOld != null && dtOld.Rows.Count > 0)
            {
                foreach (DataRow dr in dtOld.Rows)
                {
                    // A DBNull value converts to an empty string, so null IDs are skipped here.
                    if (dr[0].ToString().Length > 0)
                    {
                        ellsOk += string.Format(",{0}", dr[0].ToString());
                    }
                }
                // For rows 5 and 9, ellsOk becomes ",5,9" and then " OR F.Felvetelid IN (5,9)",
                // which widens the WHERE clause of the main query. If every ID was null, the
                // condition stays empty.
                ellsOk = ellsOk.Length > 0 ? $@" OR F.Felvetelid IN ({ellsOk.Substring(1)})" : "";
            }

            // CONVERT style 102 formats FolyositasDatum as yyyy.mm.dd. The legal-basis join also
            // accepts rows with EllFormaID 4000 whatever their DB type. The CASE for the icon uses
            // the first branch that matches: a Folyositas value of 'E' shows gray before the
            // dbo.szunetel check and the Megszunt check. Rows are ordered by recording date,
            // newest first.
            string Ellatas = $@"
                SELECT F.Felvetelid AS FieldID

                    ,F.FelvetelID,F.KerelemID,F.UgyfelID,F.KepviseloID,F.JogiKepviseloID,F.FelvetelDatuma,F.FelvUgyiratszam,CONVERT(VARCHAR(10)
                    ,F.FolyositasDatum,102) AS FolyositasDatum,F.MegszunesDatuma
                    ,F.MegszUgyiratszam,F.MegszOkaID,F.EllFormaID,F.JogcimID,F.FelvEgyFoJov,F.FelvPenznemID,F.MegszEgyFoJov,F.MegszPenznemID,F.UtalasTipusID
                    ,F.UgyintezoID,F.KovFelulVizsg,F.Megszunt,F.EgyebIntezkedesID,F.PFelvUgyfelID,F.PFelvJogiSzemelyID
                    ,F.ModulID,F.RogzitoID,F.Megjegyzes,F.Apolt_ID,F.Megsz_HatJogero
                    ,F.Megsz_HatKelte,F.Megsz_Fellebbezett,F.Megsz_indok,F.HatosagiSzerzodes,F.KovetkezoEllenorzes,F.RokoniAgID,F.KepviseltID
                    ,F.VisszafizetoID,F.GyHivKerelemID,F.HatJogero,F.Kiadmanyozasdatuma,F.KeresotevekenysegetFolytat,F.EgyFoJovEgyuttlakok,F.Jelzalog

                    ,EF.EllFormaTeljesNev,J.JogcimTeljesNev,DolgozoNev,EllForma,UgyfelNev+' '+dbo.LongYearMonthDay2(U.SzulIdo) AS FieldName
                    ,RA.MEGNEVEZES AS RokoniAg,EO.MegszuntetesOka AS MegszOka,EI.EgyebIntezkedes,PU.PugyUtalasTipus,JS.Nev AS JogiSz,JSF.Nev AS FelvJogiSz
                    ,CASE 
                        WHEN J.Folyositas='E' THEN '~/images_elemek/KSZH_TAMOGATAS_GRAY.png' 
                        WHEN dbo.szunetel(F.Felvetelid,getdate())=1 THEN '~/images_elemek/KSZH_TAMOGATAS_GREEN.png'
                        WHEN F.Megszunt=1 THEN '~/images_elemek/KSZH_TAMOGATAS_RED.png' 
                        WHEN J.Folyositas='R' AND J.HaviRendszeresEgyeb=1 THEN '~/images_elemek/KSZH_TAMOGATAS_TURQUOISE.png'
                        WHEN J.Folyositas='R' AND J.HaviRendszeresEgyeb=0 THEN '~/images_elemek/KSZH_TAMOGATAS_PURPLE.png' 
                    END AS URL,J.Folyositas,
                    F.JogosultsagVege,F.EUVege,F.KikuldDatuma,F.AtvetelDatuma,F.Tertimegjegy,F.Kikuld2Datuma,F.Atvetel2Datuma,F.Terti2megjegy,F.Rontott,
                    F.Gondoz1ID,F.Gondoz2ID,F.Gondoz3ID,F.RokoniAg1ID,F.RokoniAg2ID,F.RokoniAg3ID,F.GondKerTevFolyt,F.MegszOkKorDatuma,F.NincsKerelem,
                    F.EgyebGyak,F.JogiSzemelyID,F.egyedulNevelo,F.gyamulKirendelt,F.tartosBeteg,F.elsoKifizetes,F.utolsoKifizetes
                FROM EllFelvetel F                
                LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID AND EF.DBTipus IN ({MyMasterPage.getDBTipus()},2)    
                LEFT OUTER JOIN EllJogcim J ON F.JogcimID = J.JogcimID AND (J.DBTipus = {MyMasterPage.getDBTipus()} OR J.EllFormaID=4000)
                LEFT OUTER JOIN Dolgozo ON F.UgyintezoID=Dolgozo.DolgozoID
                LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID 
                LEFT OUTER JOIN SzeRokoniAg RA ON RA.ID=F.RokoniAgID 
                LEFT OUTER JOIN EllMegszuntetesOka EO ON EO.MegszOkaID=F.MegszOkaID 
                LEFT OUTER JOIN EllIntezkedes EI ON EI.EgyebIntezkedesID=F.EgyebIntezkedesID 
                LEFT OUTER JOIN PugyUtalasTipus PU ON PU.PugyUtalasTipusID=F.UtalasTipusID 
                LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=F.JogiKepviseloID 
                LEFT OUTER JOIN JogiSzemely JSF ON JSF.JogiSzemelyID=F.PFelvJogiSzemelyID 
                WHERE (F.UgyfelID IN ({UserIDS.Substring(1)}) {ellsOk}) AND EF.EllFormaID IS NOT NULL AND J.JogcimID IS NOT NULL --AND F.Rontott = 0
                ORDER BY F.RogzitesDatuma DESC
            ";

            // Uses the same connection and admin text as the preliminary query. The panel is shown
            // only when rows exist.
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, Ellatas, null, null, null, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page), 0);
            PanelEllatas.Visible = dt != null && dt.Rows.Count > 0;

            adatok.Ellatas = dt;
            // Stores adatok again, so the saved object holds both tables once both loaders have
            // run.
            ServerVariables.Store.storeLocalParams<Datas>(Page, "", WebIKSZ.getModulIDStat().ToString(), adatok);

            refresh(dt, GridViewEllatas);
        }
    }
}
