/*
 * Builds the printable HTML for a client record-sheet report, with one sheet for each run of rows
 * sharing a client ID. getPrintText calls setParameters to turn the stored filter command into a
 * client list query. It then loads the HTML templates from the Sablon folder into fields and
 * appends the sheet template once per client. updateAll fills that sheet's $NN$ tokens in a fixed
 * chain: personal data, representative, HHH block, open requests, then benefits, where each
 * benefit row also receives its reviews and suspensions. Every step takes the accumulated string
 * and returns it with tokens replaced, querying over one shared SqlConnection.
 */
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.Classes;
using static kozszolgalati.pages.Szoc.WinIKSZ;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class UgyfelTorzslap : Page
    {
        /// <summary>
        /// Holds the DefaultMasterData object loaded in getPrintText; updateEllatasData reads the
        /// DB type from it and falls back to -1 while this is null.
        /// </summary>
        private object felhasznaloi_adatok = null;
        /// <summary>
        /// Representative block template whose $01$–$05$ receive name, mother's name, birth date,
        /// birth place and address before it goes into the sheet's $14$.
        /// </summary>
        private string parentdat = "";
        /// <summary>
        /// Request row template; one filled copy per request row is concatenated into the $01$ of
        /// wkerelem_band.
        /// </summary>
        private string wkerelem = "";
        private string wkerelem_band = "";
        /// <summary>
        /// Benefit row template with slots $01$–$09$, filled once per benefit row in
        /// updateEllatasData.
        /// </summary>
        private string wellatas = "";
        /// <summary>
        /// Unlike the other templates, updateEllatasData rewrites this field in place when it
        /// resolves $apolasi$ and $gondozasi$, so a replacement made for one row holds for every
        /// later row; the reload in getPrintText restores it on each call.
        /// </summary>
        private string wellatas_band = "";
        /// <summary>
        /// Review row and band templates used by updateFelulvizsgData to fill a benefit row's $07$.
        /// </summary>
        private string UFelulvizsg = "";
        private string UFelulvizsgBand = "";
        /// <summary>
        /// Suspension row and band templates used by updateSzunetData to fill a benefit row's $08$.
        /// </summary>
        private string USzunet = "";
        private string USzunetBand = "";
        /// <summary>
        /// Wrapper template whose $record$ receives the HHH table rows.
        /// </summary>
        private string ugyfelHHHHtmlString = string.Empty;

        /// <summary>
        /// Personal-data query; string.Format puts the client ID text into {0}. The address parts
        /// are joined with '+', so under SQL Server's default null handling one missing part makes
        /// the whole address NULL, which prints as an empty string. JogiKepviseloID is selected as
        /// a constant null, so the legal-representative ID read from it is always null.
        /// </summary>
        private string sql_employee = @"SELECT 
	            U.UgyfelID
                ,U.UgyfelNev
                ,isnull(U.LeanykoriNev,U.UgyfelNev) SzulNev
                ,UV.[SzületesiHely]
                ,dbo.LongYearMonthDay2(U.SzulIdo) AS SzulIdo
                ,U.AnyjaNeve
	            ,UV.IrSzam + ' ' + UV.TelepulesNev + ' ' + UV.UtcaNev + ' ' + UV.Hazszam AS Cim
	            ,UV.TartHelyIrsz + ' ' + UV.TartHelyTelepules + ' ' + UV.TartHelyUtca + ' ' + UV.TartHelyHsz AS THCim
	            ,A.MEGNEVEZES Allampolgarsag
                ,U.TajSzam
                ,U.adoszam
                ,U.KepviseloID
                ,UV.[Iskolaivégzettség]
                ,dbo.GetSzakkepzetseg(U.UgyfelID) szakkepzettseg
	            ,JC.megnevezes Motartozkodas, null JogiKepviseloID
            FROM szeugyfel U 
	            LEFT OUTER JOIN SzeAllampolgarsag A ON U.AllampolgarsagID=A.ID
	            LEFT OUTER JOIN SzeMoTartozkodasJogcim JC on U.MoTartozkodasJogcimID=JC.ID
	            INNER JOIN SzeUgyfelExtView AS UV ON (U.ugyfelID = UV.ugyfelid)
            WHERE 
	            U.Rontott = 0 AND U.ugyfelID = {0}";

        /// <summary>
        /// Representative lookup: {0} is the natural representative's client ID and {1} the legal
        /// person ID. A missing ID is written as the literal null, and a comparison with NULL is
        /// never true, so that half of the UNION returns no row. The legal-person half supplies
        /// only the name and address.
        /// </summary>
        private string sql_parent = @" SELECT U.UgyfelNev, UV.[SzületesiHely], dbo.LongYearMonthDay2(U.SzulIdo) AS SzulIdo, U.AnyjaNeve,UV.IrSzam+' '+UV.TelepulesNev+', '+UV.UtcaNev+' '+UV.Hazszam AS Cim  FROM szeugyfel U, SzeUgyfelExtView UV WHERE U.Rontott = 0 AND U.ugyfelID=UV.ugyfelid AND U.UgyfelID={0} UNION SELECT J.Nev, null [SzületesiHely], null SzulIdo, null AnyjaNeve,J.IrSzam+' '+J.Telepules+' '+J.Utca+' '+J.Hazszam FROM JogiSzemelyCimView AS J WHERE J.JogiszemelyID={1}";

        /// <summary>
        /// Requests of the client that are not voided (Rontott = 0) and have state 'N'; dates pass
        /// through dbo.LongYearMonthDay2 and arrive as display text.
        /// </summary>
        private string sql_kerelem = @"SELECT  dbo.LongYearMonthDay2(K.BeadasDatuma) AS BeadasDatuma,dbo.LongYearMonthDay2(K.AllapotDatum) AS AllapotDatum,K.EgyfoJov,K.Ugyiratszam,F.EllFormaTeljesNev,J.JogcimTeljesNev FROM EllKerelem K  LEFT OUTER JOIN EllForma AS F ON K.EllFormaID=F.EllFormaID LEFT OUTER JOIN EllJogcim AS J ON K.JogcimID=J.JogcimID WHERE Rontott = 0 AND ugyfelid={0} and allapot='N'";

        /// <summary>
        /// Benefit query with four slots: {0} the client ID, {1} an extra join, {2} the column
        /// compared to the ID, and {3} an optional trailing UNION. For example, without
        /// KerVagyTam=1, client 123 gives "WHERE F.UgyfelID  = 123" with an empty {3}.
        /// </summary>
        private string sql_ellatas = @"
                (SELECT 
	                F.FelvEgyFoJov
                    ,P.RovidNev AS Penznem
                    ,E.EllForma
                    ,J.JogcimTeljesNev
                    ,F.KepviseloID
                    ,F.JogiKepviseloID
	                ,F.FelvetelID
                    ,F.EllFormaID
                    ,F.KerelemID
                    ,dbo.LongYearMonthDay2(F.FelvetelDatuma) AS FelvetelDatuma
                    ,F.FelvUgyiratszam
	                , dbo.LongYearMonthDay2( F.MegszunesDatuma) AS MegszunesDatuma
                    ,F.MegszUgyiratszam
                    ,U.UgyfelNev AS ApoloVagyApolt
                FROM EllFelvetel AS F
                    LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID=J.JogcimID
                    LEFT OUTER JOIN Penznem AS P ON F.FelvPenznemID=P.PenznemID
                    INNER JOIN EllForma AS E ON F.EllFormaID = E.EllFormaID
                    {1}
                WHERE 
                    {2} = {0}
                ) 
                {3}
                ";

        /// <summary>
        /// Newest row by Datum matching either the admission ID or the request ID; passing null for
        /// one of them leaves only the other able to match.
        /// </summary>
        private string sql_lft = @"SELECT TOP 1 LP.OsszJov,LP.Eggyuttlakok,LP.Lakasnagysag FROM EllLftParameter LP WHERE (LP.FelvetelID={0}) or (LP.KerelemID={1}) ORDER BY LP.Datum DESC";

        /// <summary>
        /// Same pattern as sql_lft for the other parameter table: the newest row matching the
        /// admission or the request ID.
        /// </summary>
        private string sql_fht = @"SELECT TOP 1 RP.Osszjov,RP.Nagykoru,RP.Kiskoru,RP.FogyasztasiEgys  FROM EllRSzSParameter RP WHERE (RP.EllFelvetelID={0}) or (RP.KerelemID={1}) ORDER BY RP.Datum desc";

        /// <summary>
        /// The Field3 alias is the column name that updateEllatasData reads back.
        /// </summary>
        private string sql_kozgy = @"SELECT EgyeniGyKeret AS Field3 FROM EllKozgyogy WHERE FelvetelID={0}";

        /// <summary>
        /// Reviews of one admission; the inner join with Penznem leaves out reviews whose currency
        /// ID matches no Penznem row.
        /// </summary>
        private string sql_felulvizsg = @"SELECT dbo.LongYearMonthDay2(F.Datum) AS Datum, F.Ugyiratszam, F.EgyFoJov, P.Rovidnev FROM EllFelulvizsgalat AS F, Penznem AS P WHERE F.PenznemID=P.PenznemID AND FelvetelID={0} ORDER BY Datum ";

        /// <summary>
        /// Suspensions of one admission, earliest start first; the left join keeps suspensions that
        /// have no reason row, which then print an empty reason.
        /// </summary>
        private string sql_szunet = @"SELECT dbo.LongYearMonthDay2(S.Kezdete) AS Kezdete,S.KezdeteHatSzam,dbo.LongYearMonthDay2(S.Vege) AS Vege,S.VegeHatSzam,O.SzunetOka FROM EllSzunet S left outer join EllSzunetOka O on S.SzunetOkaID=O.SzunetOkaID WHERE S.FelvetelID={0} ORDER BY S.Kezdete";

        /// <summary>
        /// Client list query built by setParameters; getPrintText produces nothing while this stays
        /// empty.
        /// </summary>
        private string commandString = "";

        /// <summary>
        /// Parameters copied from the stored report command and sent with commandString, so the
        /// WHERE text taken from that command still resolves.
        /// </summary>
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the whole report as one HTML string. The result is empty when no filter is
        /// stored or the client query returns no rows.
        /// </summary>
        public string getPrintText()
        {
            string vissza = "";
            // Must run before the commandString check below, because it is what fills the query.
            setParameters();
            felhasznaloi_adatok = DefaultMasterData.getDefault_master_data();

            // All ten section templates are reread on every call, and File.ReadAllText throws when
            // a file is missing, so each must exist even if a client has no data for that section.
            parentdat = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UKepviselo.htm");

            wkerelem = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UKerelmek.htm");
            wkerelem_band = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UKerelmekBand.htm");
            wellatas = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UEllatasok.htm");
            wellatas_band = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UEllatasokBand.htm");
            UFelulvizsg = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UFelulvizsg.htm");
            UFelulvizsgBand = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UFelulvizsgBand.htm");
            USzunet = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\USzunet.htm");
            USzunetBand = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\USzunetBand.htm");
            ugyfelHHHHtmlString = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\USzeUgyfelHHH.htm");

            if (commandString.Length > 0)
            {
                // Sheet template with tokens $01$–$16$; it is read only when there is a query to
                // run.
                string torzslap = File.ReadAllText(Request.PhysicalApplicationPath + @"pages\WinIKSZ_Szoc\report\Sablon\UTorzslap.htm");
                // -1 marks that no sheet has been appended yet.
                int lastUgyfelID = -1;

                using (SqlConnection sqlcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    // Runs the stored filter with its copied parameters on the connection that
                    // every later lookup shares.
                    DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(sqlcon, commandString, commandParameters, null, null);
                    if (t == null || t.Rows.Count == 0)
                    {
                        return "";
                    }

                    // A client can yield several rows through the address join, so a new sheet
                    // starts only when the ID differs from the previous row. Each sheet is
                    // appended with its tokens still open and gets filled by the next updateAll
                    // call, which comes at the next ID change or after the loop.
                    for (int i = 0; i < t.Rows.Count; i++)
                    {
                        int newUgyfelID = Convert.ToInt32(t.Rows[i]["UgyfelID"]);
                        if (lastUgyfelID != newUgyfelID)
                        {
                            // No separator goes in front of the first sheet.
                            if (lastUgyfelID >= 0)
                            {
                                //ezt azért, hogy új oldalra menjen
                                vissza += "<h4></h4>";
                            }

                            // Fills the sheet appended for the previous client. Tokens of earlier
                            // sheets are already consumed, so Replace on the whole string only
                            // reaches the newest sheet. On the first row the ID is -1 and the
                            // string holds no sheet yet.
                            vissza = updateAll(sqlcon, lastUgyfelID.ToString(), vissza);
                            // itt meg a torzslapot felépíteni
                            vissza += torzslap;
                        }
                        lastUgyfelID = newUgyfelID;
                    }
                    // Fills the last sheet, which no later ID change would reach.
                    vissza = updateAll(sqlcon, lastUgyfelID.ToString(), vissza);

                }
            }


            return vissza;
        }

        /// <summary>
        /// Runs the fill steps for one client ID; the representative step needs the IDs the
        /// personal-data step returns through out parameters, so that order must stay.
        /// </summary>
        private string updateAll(SqlConnection con, string user, string what)
        {
            string vissza;

            string KepviseloID = "";
            string JogiKepviseloID = "";

            int DBTipus = WebIKSZ.getModulIDStat();

            vissza = updateEmployeedata(con, user, what, out KepviseloID, out JogiKepviseloID);

            vissza = updateParentData(con, KepviseloID, JogiKepviseloID, vissza);

            // Unlike the other steps, this one appends its block at the current end of the
            // accumulated string instead of replacing a token.
            vissza = SzeUgyfelHHHListaAdatok(con, user, vissza);

            vissza = updateKerelemData(con, user, vissza);

            vissza = updateEllatasData(con, user, vissza);

            return vissza;
        }

        /// <summary>
        /// Replaces $01$–$13$ with HTML-encoded personal data and returns the representative IDs.
        /// With no matching row, as on the -1 pass, all thirteen tokens are blanked and both IDs
        /// stay null.
        /// </summary>
        private string updateEmployeedata(SqlConnection con, string user, string what, out string KepviseloID, out string JogiKepviseloID)
        {
            string vissza = what;
            KepviseloID = null;
            JogiKepviseloID = null;

            DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sql_employee, user));

            if (t == null || t.Rows.Count == 0)
            {
                vissza = vissza.Replace("$01$", "")
                    .Replace("$02$", "")
                    .Replace("$03$", "")
                    .Replace("$04$", "")
                    .Replace("$05$", "")
                    .Replace("$06$", "")
                    .Replace("$07$", "")
                    .Replace("$08$", "")
                    .Replace("$09$", "")
                    .Replace("$10$", "")
                    .Replace("$11$", "")
                    .Replace("$12$", "")
                    .Replace("$13$", "");
            }
            else
            {
                // If several rows come back, the first one consumes every token and later rows
                // only overwrite the two out values, so the last row's IDs win.
                foreach (DataRow dr in t.Rows)
                {
                    vissza = vissza.Replace("$01$", HttpUtility.HtmlEncode(dr["UgyfelNev"].ToString()));
                    vissza = vissza.Replace("$02$", HttpUtility.HtmlEncode(dr["SzulNev"].ToString()));
                    vissza = vissza.Replace("$03$", HttpUtility.HtmlEncode(dr["SzulIdo"].ToString()));
                    vissza = vissza.Replace("$04$", HttpUtility.HtmlEncode(dr["SzületesiHely"].ToString()));
                    vissza = vissza.Replace("$05$", HttpUtility.HtmlEncode(dr["AnyjaNeve"].ToString()));
                    vissza = vissza.Replace("$06$", HttpUtility.HtmlEncode(dr["Cim"].ToString()));
                    vissza = vissza.Replace("$07$", HttpUtility.HtmlEncode(dr["THCim"].ToString()));
                    vissza = vissza.Replace("$08$", HttpUtility.HtmlEncode(dr["Allampolgarsag"].ToString()));
                    vissza = vissza.Replace("$09$", HttpUtility.HtmlEncode(dr["Motartozkodas"].ToString()));
                    vissza = vissza.Replace("$10$", HttpUtility.HtmlEncode(dr["TajSzam"].ToString()));
                    vissza = vissza.Replace("$11$", HttpUtility.HtmlEncode(dr["Adoszam"].ToString()));
                    vissza = vissza.Replace("$12$", HttpUtility.HtmlEncode(dr["Iskolaivégzettség"].ToString()));
                    // szakkepzettseg
                    vissza = vissza.Replace("$13$", HttpUtility.HtmlEncode(dr["szakkepzettseg"].ToString()));
                    KepviseloID = dr["KepviseloID"] == DBNull.Value ? null : dr["KepviseloID"].ToString();
                    JogiKepviseloID = dr["JogiKepviseloID"] == DBNull.Value ? null : dr["JogiKepviseloID"].ToString();
                }
            }

            return vissza;
        }

        /// <summary>
        /// Puts the filled representative template into $14$, or blanks it when neither ID finds a
        /// row. It then sets the $apoltNeve$ label.
        /// </summary>
        private string updateParentData(SqlConnection con, string KepviseloID, string JogiKepviseloID, string what)
        {
            string vissza = what;

            DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sql_parent, KepviseloID ?? "null", JogiKepviseloID ?? "null"));

            if (t == null || t.Rows.Count == 0)
            {
                vissza = vissza.Replace("$14$", "");
            }
            else
            {
                DataRow dr = t.Rows[0];
                string myparents = parentdat;
                myparents = myparents.Replace("$01$", HttpUtility.HtmlEncode(dr["UgyfelNev"].ToString())).Replace("$02$", HttpUtility.HtmlEncode(dr["AnyjaNeve"].ToString()));
                myparents = myparents.Replace("$03$", HttpUtility.HtmlEncode(dr["SzulIdo"].ToString())).Replace("$04$", HttpUtility.HtmlEncode(dr["SzületesiHely"].ToString()));
                myparents = myparents.Replace("$05$", HttpUtility.HtmlEncode(dr["Cim"].ToString()));

                vissza = vissza.Replace("$14$", myparents);
            }

            // a képviselő kiírása az ellátásokra is
            if (Page.Request.Params["KerVagyTam"] != null && Page.Request.Params["KerVagyTam"] == "1")
            {
                // Only KerVagyTam equal to "1" writes the label; any other value, or none, blanks
                // the token.
                vissza = vissza.Replace("$apoltNeve$", "Ápolt");
            }
            else
            {
                vissza = vissza.Replace("$apoltNeve$", "");
            }

            return vissza;
        }

        /// <summary>
        /// Builds one filled wkerelem copy per request and concatenates them into the band's $01$
        /// before placing the band at $15$. With no requests, $15$ is blanked, so no empty band
        /// header appears.
        /// </summary>
        private string updateKerelemData(SqlConnection con, string user, string what)
        {
            string vissza = what;

            DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sql_kerelem, user));
            if (t == null || t.Rows.Count == 0)
            {
                vissza = vissza.Replace("$15$", "");
            }
            else
            {
                string myKerelem = wkerelem;
                string myrows = "";
                foreach (DataRow dr in t.Rows)
                {
                    string tempKerelem = myKerelem;
                    tempKerelem = tempKerelem.Replace("$01$", HttpUtility.HtmlEncode(dr["EllFormaTeljesNev"].ToString())).Replace("$02$", HttpUtility.HtmlEncode(dr["JogcimTeljesNev"].ToString()));
                    tempKerelem = tempKerelem.Replace("$03$", HttpUtility.HtmlEncode(dr["BeadasDatuma"].ToString())).Replace("$04$", HttpUtility.HtmlEncode(dr["AllapotDatum"].ToString()));
                    tempKerelem = tempKerelem.Replace("$05$", HttpUtility.HtmlEncode(dr["Ugyiratszam"].ToString())).Replace("$06$", HttpUtility.HtmlEncode(dr["EgyfoJov"].ToString()));
                    myrows += tempKerelem;

                }
                string myKerelembanner = wkerelem_band;
                myKerelembanner = myKerelembanner.Replace("$01$", myrows);
                vissza = vissza.Replace("$15$", myKerelembanner);
            }

            return vissza;
        }

        /// <summary>
        /// Fills $16$ with the benefit band: one row per admission, plus rejected requests when
        /// KerVagyTam=1. Each row carries its income, optional parameter line, reviews and
        /// suspensions.
        /// </summary>
        private string updateEllatasData(SqlConnection con, string user, string what)
        {
            string vissza = what;
            string FelvetelID = null;
            // Default comparison column for KerVagyTam=1; the Mezo parameter can replace it.
            string kezdStr = " F.Apolt_ID ";
            // Mezo is accepted only as a bare or single-dotted identifier. For example,
            // "F.UgyfelID" passes, while anything with spaces, quotes or operators keeps the
            // default. The accepted value goes into the SQL text as is.
            if (Page.Request.Params["Mezo"] != null && Regex.IsMatch(Page.Request.Params["Mezo"], @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                kezdStr = " " + Page.Request.Params["Mezo"] + " ";
            }

            // Stays -1 when no master data is loaded, which turns off the two parameter lines
            // below that require 0.
            int DBTipus = -1;
            if (felhasznaloi_adatok != null)
            {
                DBTipus = ((DefaultMasterData)felhasznaloi_adatok).getDBTipus();
            }

            string select = sql_ellatas;


            // With KerVagyTam=1, kezdStr is compared to the ID, and rejected requests where the
            // client is ApoltID are appended. The UNION branch supplies the same fourteen columns
            // in the same order, with null admission fields and the state date as the start date.
            // Its currency is blank when the income is null or 0.
            if (Page.Request.Params["KerVagyTam"] != null && Page.Request.Params["KerVagyTam"] == "1")
            {

                select = string.Format(select, new object[] { user, " LEFT OUTER JOIN SzeUgyfel AS U ON ( F.UgyfelID = U.UgyfelID ) ", kezdStr, @"UNION
                    (SELECT
                        K.EgyfoJov AS FelvEgyFoJov
                        ,CASE WHEN ISNULL(K.EgyfoJov, 0) = 0 THEN '' ELSE P.RovidNev END AS Penznem
                        ,E.EllForma
                        ,J.JogcimTeljesNev
                        ,NULL AS KepviseloID
                        ,NULL AS JogiKepviseloID
                        ,NULL AS FelvetelID
                        ,K.EllFormaID
                        ,K.KerelemID
                        ,dbo.LongYearMonthDay2(K.AllapotDatum) AS FelvetelDatuma
                        ,K.ElutIktatoSzam AS FelvUgyiratszam
                        , NULL MegszunesDatuma
                        ,(K.Ugyiratszam + ' (Elutasító kérelem)') MegszUgyiratszam
                        ,U.UgyfelNev AS ApoloVagyApolt 
                    FROM EllKerelem AS K
                        LEFT OUTER JOIN EllJogcim AS J ON K.JogcimID = J.JogcimID
                        LEFT OUTER JOIN Penznem AS P ON K.PenznemID = P.PenznemID
                        INNER JOIN EllForma AS E ON K.EllFormaID = E.EllFormaID
                        LEFT OUTER JOIN SzeUgyfel AS U ON ( K.UgyfelID = U.UgyfelID ) 
                    WHERE 
                        K.Rontott = 0
                        AND K.Allapot = 'N'
                        AND K.ApoltID = " + user + ")" });
            }
            else
            {
                // Otherwise only the client's own admissions are listed, and kezdStr is not used.
                select = string.Format(select, new object[] { user, " LEFT OUTER JOIN SzeUgyfel AS U ON ( F.UgyfelID = U.UgyfelID ) ", "F.UgyfelID ", "" });
            }


            DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, select);
            if (t == null || t.Rows.Count == 0)
            {
                vissza = vissza.Replace("$16$", "");
            }
            else
            {
                string myEllatas = wellatas;
                string myrows = "";


                foreach (DataRow dr in t.Rows)
                {
                    string tempEllatas = myEllatas;
                    tempEllatas = tempEllatas.Replace("$01$", HttpUtility.HtmlEncode(dr["EllForma"].ToString())).Replace("$02$", HttpUtility.HtmlEncode(dr["JogcimTeljesNev"].ToString()));
                    // The start date and admission file number share $03$, and the end date and
                    // closing number share $04$; a null end date leaves only the spaces and the
                    // number.
                    tempEllatas = tempEllatas.Replace("$03$", HttpUtility.HtmlEncode(dr["FelvetelDatuma"].ToString() + "     " + dr["FelvUgyiratszam"].ToString())).Replace("$04$", HttpUtility.HtmlEncode(dr["MegszunesDatuma"].ToString() + "     " + dr["MegszUgyiratszam"].ToString()));
                    // Income prints only when it is non-empty and not the text "0". For example,
                    // 125000 becomes the SeparateNumber result followed by a space and the
                    // currency, while 0 or null prints nothing.
                    tempEllatas = tempEllatas.Replace("$05$", (!string.IsNullOrEmpty(dr["FelvEgyFoJov"].ToString()) && !dr["FelvEgyFoJov"].ToString().Equals("0") ? HttpUtility.HtmlEncode(FuggvenyekByTomi.Extensions.SeparateNumber(dr["FelvEgyFoJov"].ToString(), "# ### ### ### ##0") + " " + dr["Penznem"].ToString()) : ""));
                    //"Ápolási díj"-nál és a "Gondozási díj"-nál az egyén neve is legyen kiírva
                    int useapolasi = (new string[] { "2104", "5009" }).Contains(dr["EllformaID"].ToString()) ? 1 : 0;
                    // For the listed form IDs, the other person's name goes into $09$ and the band
                    // gets the carer heading, but only when KerVagyTam=1. Because the band field
                    // is rewritten in place, whichever replacement runs first for $apolasi$ fixes
                    // it for the rest of the call.
                    if (useapolasi == 1)
                    {

                        if (Page.Request.Params["KerVagyTam"] != null && Page.Request.Params["KerVagyTam"] == "1")
                        {
                            wellatas_band = wellatas_band.Replace("$apolasi$", " <br /> Ápoló személy ");
                            tempEllatas = tempEllatas.Replace("$09$", HttpUtility.HtmlEncode(dr["ApoloVagyApolt"].ToString()));
                        }
                        else
                        {
                            wellatas_band = wellatas_band.Replace("$apolasi$", "");
                            tempEllatas = tempEllatas.Replace("$09$", "");
                        }
                    }
                    else
                    {
                        // A separate ID list drives the $gondozasi$ heading and $09$ in the same
                        // way.
                        int usegondozasi = (new string[] { "2117" }).Contains(dr["EllformaID"].ToString()) ? 1 : 0;
                        if (usegondozasi == 1)
                        {
                            if (Page.Request.Params["KerVagyTam"] != null && Page.Request.Params["KerVagyTam"] == "1")
                            {
                                wellatas_band = wellatas_band.Replace("$gondozasi$", " <br /> Gondozó személy ");
                                tempEllatas = tempEllatas.Replace("$09$", HttpUtility.HtmlEncode(dr["ApoloVagyApolt"].ToString()));
                            }
                            else
                            {
                                wellatas_band = wellatas_band.Replace("$gondozasi$", "");
                                tempEllatas = tempEllatas.Replace("$09$", "");
                            }
                        }
                        else
                        {
                            // Other forms blank $09$, and clearing $apolasi$ here also removes it
                            // from the band for all later rows.
                            wellatas_band = wellatas_band.Replace("$apolasi$", "");
                            tempEllatas = tempEllatas.Replace("$09$", "");
                        }
                    }

                    // Kept for the review and suspension lookups below; for rows from the
                    // rejected-application UNION this is null.
                    FelvetelID = dr["FelvetelID"] == DBNull.Value ? null : dr["FelvetelID"].ToString();
                    // Holds at most one extra table row. The three lookups exclude each other and
                    // are tried in order: medication allowance, then housing parameters, then the
                    // other parameter set, with the last two only when DB type is 0.
                    string paramString = "";
                    if (Kerelem.EllFormaIDWithKozGyogy.Contains(dr["EllformaID"].ToString()))
                    {
                        // Any exception from the allowance lookup is caught and ignored, which
                        // leaves paramString empty and the row still renders.
                        try
                        {
                            // A missing admission ID becomes the literal null, which matches no
                            // FelvetelID.
                            DataRow rowkozgy = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, string.Format(sql_kozgy, dr["FelvetelID"] == DBNull.Value ? "null" : dr["FelvetelID"].ToString()), null, null, false);

                            if (rowkozgy != null)
                            {
                                paramString = "<tr><td align='left' colspan='40'>";
                                // An empty allowance value prints as 0 Ft.
                                paramString += string.Format("&nbsp&nbsp&nbsp&nbsp Gyógyszerkeret: {0} Ft.", string.IsNullOrEmpty(rowkozgy["Field3"].ToString()) ? "0" : HttpUtility.HtmlEncode(FuggvenyekByTomi.Extensions.SeparateNumber(rowkozgy["Field3"].ToString(), "# ### ### ### ##0")));
                                paramString += "</td></tr>";
                            }
                        }
                        catch
                        { }

                    }
                    else
                        if (DBTipus == 0 && Kerelem.EllFormaIDWithLft.Contains(dr["EllformaID"].ToString()))
                    {
                        // Newest housing parameters for this admission. On rejected-request rows
                        // FelvetelID is null, so the request ID is the one that matches.
                        DataRow rowLFT = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, string.Format(sql_lft, dr["FelvetelID"] == DBNull.Value ? "null" : dr["FelvetelID"].ToString(), dr["KerelemID"] == DBNull.Value ? "null" : dr["KerelemID"].ToString()), null, null, false);
                        if (rowLFT != null)
                        {
                            paramString = "<tr><td align='left' colspan='40'>";
                            // An empty total income or housing size prints blank, and the
                            // household count is printed as stored.
                            paramString += string.Format("&nbsp&nbsp&nbsp&nbsp A család összjövedelme: {0} Ft.&nbsp&nbsp&nbsp&nbspEgyüttlakók száma: {1} fő&nbsp&nbsp&nbsp&nbspTámogatott lakásnagyság: {2}", string.IsNullOrEmpty(rowLFT["OsszJov"].ToString()) ? "" : HttpUtility.HtmlEncode(FuggvenyekByTomi.Extensions.SeparateNumber(rowLFT["OsszJov"].ToString(), "# ### ### ### ##0")), HttpUtility.HtmlEncode(rowLFT["Eggyuttlakok"].ToString()), string.IsNullOrEmpty(rowLFT["Lakasnagysag"].ToString()) ? "" : HttpUtility.HtmlEncode(FuggvenyekByTomi.Extensions.SeparateNumber(rowLFT["Lakasnagysag"].ToString(), "# ### ### ### ##0")));
                            paramString += "</td></tr>";
                        }
                    }
                    else
                            if (DBTipus == 0 && Kerelem.EllFormaIDWithRSz.Contains(dr["EllformaID"].ToString()))
                    {
                        // Same lookup against the other parameter table. Income and consumption
                        // unit go through SeparateNumber, while the adult and minor counts are
                        // printed as stored.
                        DataRow rowRST = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, string.Format(sql_fht, dr["FelvetelID"] == DBNull.Value ? "null" : dr["FelvetelID"].ToString(), dr["KerelemID"] == DBNull.Value ? "null" : dr["KerelemID"].ToString()), null, null, false);
                        if (rowRST != null)
                        {
                            paramString = "<tr><td align='left' colspan='40'>";
                            paramString += string.Format("&nbsp&nbsp&nbsp&nbsp A család összjövedelme: {0} Ft.&nbsp&nbsp&nbsp&nbspNagykorúak száma: {1} fő&nbsp&nbsp&nbsp&nbspKiskorúak száma: {2} fő&nbsp&nbsp&nbsp&nbspFogyasztási egység: {3}"
                                , string.IsNullOrEmpty(rowRST["OsszJov"].ToString()) ? "" : HttpUtility.HtmlEncode(FuggvenyekByTomi.Extensions.SeparateNumber(rowRST["OsszJov"].ToString(), "# ### ### ### ##0"))
                                , HttpUtility.HtmlEncode(rowRST["Nagykoru"].ToString())
                                , HttpUtility.HtmlEncode(rowRST["Kiskoru"].ToString())
                                , string.IsNullOrEmpty(rowRST["FogyasztasiEgys"].ToString()) ? "" : HttpUtility.HtmlEncode(FuggvenyekByTomi.Extensions.SeparateNumber(rowRST["FogyasztasiEgys"].ToString(), "# ### ### ### ##0")));
                            paramString += "</td></tr>";
                        }
                    }
                    // $06$ is always replaced, with an empty string when no lookup applied or none
                    // found a row.
                    tempEllatas = tempEllatas.Replace("$06$", paramString);

                    // On rejected-request rows FelvetelID is null, so both queries compare with
                    // NULL, return nothing, and blank $07$ and $08$.
                    tempEllatas = updateFelulvizsgData(con, FelvetelID, tempEllatas);
                    tempEllatas = updateSzunetData(con, FelvetelID, tempEllatas);
                    myrows += tempEllatas;
                }
                // When no row hit one of the branches that replace $gondozasi$, the token stays in
                // the band template and is blanked in this copy.
                string myEllatasbanner = wellatas_band;
                // $01$ receives all filled benefit rows.
                myEllatasbanner = myEllatasbanner.Replace("$gondozasi$", "").Replace("$01$", myrows);
                vissza = vissza.Replace("$16$", myEllatasbanner);
            }

            return vissza;
        }

        /// <summary>
        /// Fills one benefit row's $07$ with the review band. Each review shows its date, file
        /// number and income followed by the currency; when income is empty, only a space and the
        /// currency remain.
        /// </summary>
        private string updateFelulvizsgData(SqlConnection con, string FelvetelID, string what)
        {
            string vissza = what;

            DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sql_felulvizsg, FelvetelID ?? "null"));
            if (t == null || t.Rows.Count == 0)
            {
                vissza = vissza.Replace("$07$", "");
            }
            else
            {
                string myfelulvizsg = UFelulvizsg;
                string myrows = "";
                foreach (DataRow dr in t.Rows)
                {
                    string tempfelulvizsg = myfelulvizsg;
                    tempfelulvizsg = tempfelulvizsg.Replace("$01$", HttpUtility.HtmlEncode(dr["Datum"].ToString()));
                    tempfelulvizsg = tempfelulvizsg.Replace("$02$", HttpUtility.HtmlEncode(dr["Ugyiratszam"].ToString()));
                    tempfelulvizsg = tempfelulvizsg.Replace("$03$", HttpUtility.HtmlEncode((string.IsNullOrEmpty(dr["EgyFoJov"].ToString()) ? "" : FuggvenyekByTomi.Extensions.SeparateNumber(dr["EgyFoJov"].ToString(), "# ### ### ### ##0")) + " " + dr["Rovidnev"].ToString()));
                    myrows += tempfelulvizsg;
                }
                string myfelulvizsgbanner = UFelulvizsgBand;
                myfelulvizsgbanner = myfelulvizsgbanner.Replace("$01$", myrows);
                vissza = vissza.Replace("$07$", myfelulvizsgbanner);

            }

            return vissza;
        }

        /// <summary>
        /// Same shape as the review step, for suspensions into $08$: one USzunet copy per row,
        /// placed inside USzunetBand.
        /// </summary>
        private string updateSzunetData(SqlConnection con, string FelvetelID, string what)
        {
            string vissza = what;

            DataTable t = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sql_szunet, FelvetelID ?? "null"));

            if (t == null || t.Rows.Count == 0)
            {
                vissza = vissza.Replace("$08$", "");
            }
            else
            {
                string mysz = USzunet;
                string myrows = "";
                foreach (DataRow dr in t.Rows)
                {
                    string tempfelulvizsg = mysz;
                    tempfelulvizsg = tempfelulvizsg.Replace("$01$", HttpUtility.HtmlEncode(dr["Kezdete"].ToString()));
                    tempfelulvizsg = tempfelulvizsg.Replace("$02$", HttpUtility.HtmlEncode(dr["KezdeteHatSzam"].ToString()));
                    tempfelulvizsg = tempfelulvizsg.Replace("$03$", HttpUtility.HtmlEncode(dr["Vege"].ToString()));
                    tempfelulvizsg = tempfelulvizsg.Replace("$04$", HttpUtility.HtmlEncode(dr["VegeHatSzam"].ToString()));
                    tempfelulvizsg = tempfelulvizsg.Replace("$05$", HttpUtility.HtmlEncode(dr["SzunetOka"].ToString()));
                    myrows += tempfelulvizsg;
                }
                string myfelulvizsgbanner = USzunetBand;
                myfelulvizsgbanner = myfelulvizsgbanner.Replace("$01$", myrows);
                vissza = vissza.Replace("$08$", myfelulvizsgbanner);

            }

            return vissza;
        }


        /// <summary>
        /// Image-button handler that makes the browser print the preview through an injected
        /// window.print() script.
        /// </summary>
        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.startJavaScriptStat(Page, "window.print();");
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(Page);
        }

        /// <summary>
        /// Reads the SqlCommand stored for this page and module, keeps only its WHERE part, and
        /// grafts it onto a client query joined to the primary addresses. When nothing is stored,
        /// commandString stays empty and no report is produced.
        /// </summary>
        private void setParameters()
        {
            SqlCommand cmmndoboj = ServerVariables.Store.getReportParams<SqlCommand>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (cmmndoboj != null)
            {
                // Ordering by name first groups the rows, which the ID-change check in
                // getPrintText depends on; within a client, address rows follow by type.
                commandString = string.Format(
                    @"SELECT u.UgyfelID, u.UgyfelNev, u.SzulIdo, u.AnyjaNeve, u.TAJSzam, u.HalmozottanHatranyos,uc.CimTipusID,(cu.KozteruletNev + ' ' + ckj.Megnevezes) as KozteruletNev, uc.Hazszam, ct.TelepulesNev,ct.irszam+' '+ct.TelepulesNev+', '+cu.KozteruletNev + ' ' + ckj.Megnevezes+' '+uc.hazszam as Lakcim FROM (SELECT UgyfelID, UgyfelNev, dbo.LongYearMonthDay2(SzulIdo) as SzulIdo,TipusID, AnyjaNeve, TAJSzam, HalmozottanHatranyos, Aktiv, Rontott FROM SzeUgyfel) u LEFT OUTER JOIN SzeUgyfelCim uc ON ( u.UgyfelID = uc.UgyfelID AND uc.Elsodleges = 1 ) LEFT OUTER JOIN CimTelepules ct ON (uc.TelepulesID = ct.TelepulesID) LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID) LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = uc.UtcaID) LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID {0} ORDER BY UgyfelNev ASC,uc.Elsodleges DESC,uc.CimTipusID ASC"
                    , Fuggvenyek.DBFuncs.getWhereFromSql(cmmndoboj.CommandText));
                // Parameters are copied because the grafted WHERE text still refers to them.
                commandParameters = ReportMaster.copyParam(cmmndoboj.Parameters);
            }
        }

        /// <summary>
        /// Appends the HHH table for the client: one row per record, wrapped in the template at
        /// $record$. A client with no records adds nothing.
        /// </summary>
        private string SzeUgyfelHHHListaAdatok(SqlConnection con, string ugyfelID, string vissza)
        {
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(
                    @"SELECT 
	            HHH.SzUgyfelHHHID
	            ,HHH.ErvenyessegKezdete
                ,HHH.KezdeteHatszam
                ,HHH.ErvenyessegVege
                ,HHH.VegeHatSzam    
	            ,hhhOk1.Rovidites AS HHHMegnevezesOka1
                ,hhhOk2.Rovidites AS HHHMegnevezesOka2
                ,J.Nev
            FROM SzeUgyfelHHH AS HHH
	            LEFT OUTER JOIN SzeHalomozottanHatranyoshelyzetOk AS hhhOk1 ON HHH.HHHOKID1 = hhhOk1.HHHOKID
                LEFT OUTER JOIN SzeHalomozottanHatranyoshelyzetOk AS hhhOk2 ON HHH.HHHOKID2 = hhhOk2.HHHOKID
                LEFT OUTER JOIN JogiSzemely AS J ON HHH.JogiszemelyID = J.JogiSzemelyID
            WHERE
	            HHH.UgyfelID = {0}", ugyfelID));

            // Row template for one record; $p1$–$p7$ put two values per cell with a line break
            // between them, except the last cell.
            string tr = @"<tr>
                <td>
		            $p1$<br />$p2$
	            </td>
	            <td>
		            $p3$<br />$p4$
	            </td>
	
	            <td>
		            $p5$<br />$p6$
	            </td>
	            <td>
		            $p7$
	            </td>
            </tr>";

            string tempString = string.Empty;

            if (dt != null && dt.Rows.Count > 0)
            {


                foreach (DataRow r in dt.Rows)
                {
                    // Dates are parsed from their string form and printed as the current culture's
                    // short date. A missing end date, end number, second reason or name prints
                    // empty.
                    tempString += tr.Replace("$p1$", Convert.ToDateTime(r["ErvenyessegKezdete"].ToString()).ToShortDateString())
                        .Replace("$p2$", HttpUtility.HtmlEncode(r["KezdeteHatszam"].ToString()))
                        .Replace("$p3$", r["ErvenyessegVege"] == DBNull.Value ? "" : Convert.ToDateTime(r["ErvenyessegVege"].ToString()).ToShortDateString())
                        .Replace("$p4$", r["VegeHatSzam"] == DBNull.Value ? "" : HttpUtility.HtmlEncode(r["VegeHatSzam"].ToString()))
                        .Replace("$p5$", HttpUtility.HtmlEncode(r["HHHMegnevezesOka1"].ToString()))
                        .Replace("$p6$", r["HHHMegnevezesOka2"] == DBNull.Value ? "" : HttpUtility.HtmlEncode(r["HHHMegnevezesOka2"].ToString()))
                        .Replace("$p7$", r["Nev"] == DBNull.Value ? "" : HttpUtility.HtmlEncode(r["Nev"].ToString()));
                }

                vissza += ugyfelHHHHtmlString.Replace("$record$", tempString);
            }

            return vissza;
        }
    }
}
