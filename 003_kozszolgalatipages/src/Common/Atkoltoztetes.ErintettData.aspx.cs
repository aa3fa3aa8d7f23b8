/*
 * Collects every person linked to a set of client IDs and shows them in the Atkoltoztetes page's
 * grid of affected persons. One method runs a chain of SQL queries over client records,
 * applications, support records, guardianship cases and guardianship applications. Each query
 * returns the same five columns (FieldID, FieldName, Ugyfel, RokoniAg, Place), and its rows are
 * merged into one DataTable with the union helper, keyed on FieldID. A growing comma-separated
 * exclusion list is passed from stage to stage, so later queries skip persons that earlier stages
 * already found. The merged table is then stored in the page's adatok object, persisted through
 * ServerVariables.Store under the current module ID, and bound to GridViewErintett.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati;
using static Fuggvenyek.DBFuncs;
using static Fuggvenyek.Constants;
using kozszolgalati.Classes;
using static kozszolgalati.pages.Szoc.WinIKSZ;
using System.Data;
using System.Data.SqlClient;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {

        /// <summary>
        /// Builds the affected-persons table for the comma-separated client IDs in UserIDS, using
        /// the given connection for every query. The stages run in a fixed order: client links,
        /// application links, support and guardianship links, then guardianship-application
        /// submitters. Each stage reads the exclusion list built by the stages before it. The
        /// method returns nothing; its effects are the PanelErintett visibility, adatok.Erintett,
        /// the stored parameters and the GridViewErintett binding.
        /// </summary>
        private void setErintettDataTables(SqlConnection con, string UserIDS)
        {

            // Keeps only the tokens that parse as long, trimmed, and rebuilds the list with a
            // leading comma so that Substring(1) later gives a plain list. Example: " 12, abc,7
            // ,," splits into "12","abc","7","","", keeps "12" and "7", and gives ",12,7", so
            // Substring(1) is "12,7". A null input is treated as empty. With no valid token only
            // "," remains, and Substring(1) yields an empty string. Because every surviving token
            // is a whole number, the list can be formatted straight into the IN clauses.
            UserIDS = "," + string.Join(",", (UserIDS ?? "").Split(',').Select(s => s.Trim()).Where(s => long.TryParse(s, out long id)));

            // UserIDS2 is the exclusion list. It starts as the input clients, and after each stage
            // it grows by the FieldIDs that stage returned. UserIDS itself stays fixed and is
            // always the set of clients whose links are searched.
            string UserIDS2 = UserIDS;

            string CMD_Select2 = "";
            // dt holds the merged result across all stages. dt2 and dt3 hold the raw results of
            // the application stage and the support/guardianship stage, and are read again to
            // extend the exclusion list. dt4 holds guardianship-application IDs, not persons.
            DataTable dt;
            DataTable dt2;
            DataTable dt3;
            DataTable dt4;
            // First stage: for each input client, takes the people stored in the client record
            // itself (KepviseloID and Kepviselo2 as {1} "Képviselő", Eltartasra_Kotelezett as {2}
            // "Kötelezett"), with Place "Ügyfél". Here FieldName is the linked person and Ugyfel
            // is the client, both as name plus birth date. Linked people who are themselves among
            // the input clients are dropped by NOT IN ({0}). Example: client 12 with KepviseloID
            // 30 yields one row with FieldID 30, Ugyfel set to client 12's name, and RokoniAg
            // "Képviselő". SQL UNION also collapses identical rows from the three branches.
            CMD_Select2 = string.Format(@"
            SELECT U.UgyfelID AS FieldID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,Ugyfel,RokoniAg,Place FROM (
                SELECT KepviseloID AS ErintettID,UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS Ugyfel,'{1}' AS RokoniAg,'Ügyfél' AS Place 
                    FROM SzeUgyfel WHERE UgyfelID IN ({0}) AND KepviseloID IS NOT NUll AND KepviseloID NOT IN ({0})
                UNION
                SELECT Kepviselo2 AS ErintettID,UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS Ugyfel,'{1}' AS RokoniAg,'Ügyfél' AS Place 
                    FROM SzeUgyfel WHERE UgyfelID IN ({0}) AND Kepviselo2 IS NOT NUll AND Kepviselo2 NOT IN ({0})
                UNION
                SELECT Eltartasra_Kotelezett AS ErintettID,UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS Ugyfel,'{2}' AS RokoniAg,'Ügyfél' AS Place 
                    FROM SzeUgyfel WHERE UgyfelID IN ({0}) AND Eltartasra_Kotelezett IS NOT NUll AND Eltartasra_Kotelezett NOT IN ({0})                
            ) T
            LEFT OUTER JOIN SzeUgyfel U ON T.ErintettID=U.UgyfelID 
            ", UserIDS.Substring(1), "Képviselő", "Kötelezett");
            // Runs the first query. The result can be null, which is why every later use checks
            // for null before reading rows.
            dt = getValueFromSqlCon<DataTable>(con, CMD_Select2, null, null, null, TextAdminStatic(Page));
            // A null or empty result leaves UserIDS2 unchanged, and dt stays as returned for the
            // union calls that follow.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.AsEnumerable())
                {
                    // Appends each found person to the exclusion list. In the example above, ",12"
                    // becomes ",12,30", so the later stages will not list person 30 again.
                    UserIDS2 = UserIDS2 + "," + row["FieldID"].ToString();
                }
            }

            // Second stage, over applications (EllKerelem) of the input clients, with Place
            // "Kérelem". It takes KerelmezoID as {1} "Kérelmező" and ApoltID, Gondoz1ID, Gondoz2ID
            // and Gondoz3ID as {2} "Ápolt személy". It also takes income holders linked through
            // SzeUgyfelJov as "Kereső"; that branch applies no exclusion filter. The inner query
            // puts the linked person in FieldName. The outer join on T.UgyfelID fills Ugyfel with
            // the client the application belongs to. {3} is the exclusion list as it stands after
            // the first stage.
            CMD_Select2 = string.Format(@"
                SELECT T.ErintettID AS FieldID,FieldName,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS Ugyfel,RokoniAg,Place FROM (
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+dbo.LongYearMonthDay2(SzulIdo) AS FieldName,'{1}' AS RokoniAg,'Kérelem' AS Place
                        FROM (SELECT KerelmezoID,UgyfelID FROM EllKerelem WHERE UgyfelID IN ({0}) AND KerelmezoID IS NOT NUll AND KerelmezoID NOT IN ({3})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.KerelmezoID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{2}' AS RokoniAg,'Kérelem' AS Place
                        FROM (SELECT ApoltID,UgyfelID FROM EllKerelem WHERE UgyfelID IN ({0}) AND ApoltID IS NOT NUll AND ApoltID NOT IN ({3})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.ApoltID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{2}' AS RokoniAg,'Kérelem' AS Place
                        FROM (SELECT Gondoz1ID,UgyfelID FROM EllKerelem WHERE UgyfelID IN ({0}) AND Gondoz1ID IS NOT NUll AND Gondoz1ID NOT IN ({3})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.Gondoz1ID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{2}' AS RokoniAg,'Kérelem' AS Place
                        FROM (SELECT Gondoz2ID,UgyfelID FROM EllKerelem WHERE UgyfelID IN ({0}) AND Gondoz2ID IS NOT NUll AND Gondoz2ID NOT IN ({3})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.Gondoz2ID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{2}' AS RokoniAg,'Kérelem' AS Place
                        FROM (SELECT Gondoz3ID,UgyfelID FROM EllKerelem WHERE UgyfelID IN ({0}) AND Gondoz3ID IS NOT NUll AND Gondoz3ID NOT IN ({3})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.Gondoz3ID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,K.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'Kereső' AS RokoniAg,'Kérelem' AS Place
                        FROM (SELECT KerelemID,UgyfelID FROM EllKerelem WHERE UgyfelID IN ({0}) ) K
                        INNER JOIN SzeUgyfelJov J ON K.KerelemID=J.KerelemID 
                        LEFT OUTER JOIN SzeUgyfel U ON J.UgyfelID=U.UgyfelID
                ) T
                LEFT OUTER JOIN SzeUgyfel U ON T.UgyfelID=U.UgyfelID                 
            ", UserIDS.Substring(1), "Kérelmező", "Ápolt személy", UserIDS2.Substring(1));
            // Executes the application query with the same helper and trailing arguments as the
            // first stage.
            dt2 = getValueFromSqlCon<DataTable>(con, CMD_Select2, null, null, null, TextAdminStatic(Page));
            // Merges the application rows into dt through union, with FieldID as the key column.
            // dt may be null here if the first query returned null; union receives it as is.
            dt = union(dt, dt2, "FieldID");

            // The dt2 IDs must be appended before the next string.Format, because the third query
            // reads UserIDS2 at formatting time. Appending later would let people from this stage
            // come back in the support stage.
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                foreach (DataRow row in dt2.AsEnumerable())
                {
                    UserIDS2 = UserIDS2 + "," + row["FieldID"].ToString();
                }
            }

            // Third stage, over support records (EllFelvetel) and many guardianship case tables.
            // Each branch maps one or more person columns of a case to a role label and a fixed
            // Place text. Placeholders: {0} clients, {5} exclusion list, {1} "Felvételre
            // jogosult", {2} "Ápolt személy", {3} "Képviselt", {4} "Kötelezett személy", {6}
            // "Levonás esetén célszemély", {7} "Utógondozó", {8} "Képviselő", {9}
            // "Nyilatkozattevő", {10} "Befogadó", {11} "Partner", {12} "Egyéb", {13} "Gondnok".
            // Combined labels such as '{8}/{12}' become "Képviselő/Egyéb". Branches that join U on
            // an IN list of several columns yield one row per matching column, and WHERE
            // U.UgyfelID IS NOT NULL drops empty columns.
            CMD_Select2 = string.Format(@"
                SELECT T.ErintettID AS FieldID,FieldName,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS Ugyfel,RokoniAg,Place FROM (

                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{1}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT PFelvUgyfelID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) AND PFelvUgyfelID IS NOT NUll AND PFelvUgyfelID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.PFelvUgyfelID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{2}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT Apolt_ID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) AND Apolt_ID IS NOT NUll AND Apolt_ID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.Apolt_ID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{3}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT KepviseltID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) AND KepviseltID IS NOT NUll AND KepviseltID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.KepviseltID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{4}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT VisszafizetoID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) AND VisszafizetoID IS NOT NUll AND VisszafizetoID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.VisszafizetoID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{6}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT FelvetelID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) ) F
                        INNER JOIN PugyLevonas L ON F.FelvetelID=L.FelvetelID AND L.CelUgyfelID IS NOT NULL AND CelUgyfelID NOT IN ({5})
                        LEFT OUTER JOIN SzeUgyfel U ON L.CelUgyfelID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{7}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT FelvetelID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) ) F
                        INNER JOIN GyHivOtthonTerTam L ON F.FelvetelID=L.FelvetelID AND L.UtogondozoID IS NOT NULL AND UtogondozoID NOT IN ({5})
                        LEFT OUTER JOIN SzeUgyfel U ON L.UtogondozoID=U.UgyfelID

                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{1}' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT FelvetelID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) ) F
                        INNER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID 
                        INNER JOIN PugyPenzugyBontas B ON P.PugyID=B.PugyID AND B.CimzettUgyfelID IS NOT NULL AND B.CimzettUgyfelID NOT IN ({5})
                        LEFT OUTER JOIN SzeUgyfel U ON B.CimzettUgyfelID=U.UgyfelID

                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,R.MEGNEVEZES AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT FelvetelID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) ) F
                        INNER JOIN EllRSZSUgyfelParam L ON F.FelvetelID=L.FelvetelID AND L.UgyfelID IS NOT NULL AND L.UgyfelID NOT IN ({5})
                        LEFT OUTER JOIN SzeRokoniAg R ON L.RokoniagID=R.ID
                        LEFT OUTER JOIN SzeUgyfel U ON L.UgyfelID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'Kereső' AS RokoniAg,'Támogatás' AS Place
                        FROM (SELECT FelvetelID,UgyfelID FROM EllFelvetel WHERE UgyfelID IN ({0}) ) F
                        INNER JOIN SzeUgyfelJov J ON F.FelvetelID=J.FelvetelID 
                        LEFT OUTER JOIN SzeUgyfel U ON J.UgyfelID=U.UgyfelID
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}' AS RokoniAg,'Életpálya kijelölése' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,UgyfelID FROM GyHivEletpKjMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{9}' AS RokoniAg,'Végleges külföldre távozás' AS Place
                        FROM (SELECT Kepviselo1ID,JogNyilatkTevoID,UgyfelID FROM GyHivVeglKulfTavMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.JogNyilatkTevoID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}' AS RokoniAg,'Terhességét eltitkoló váls.-ben lévő várandós anya és szül. gyermeke' AS Place
                        FROM (SELECT Kepviselo1ID,UgyfelID FROM GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain 
                            WHERE UgyfelID IN ({0}) AND Kepviselo1ID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID =F.Kepviselo1ID
                        WHERE U.UgyfelID IS NOT NULL
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{10}' AS RokoniAg,'Szülői ház elhagyása' AS Place
                        FROM (SELECT Kepviselo1ID,BefogadoID,UgyfelID FROM GyHivSzuloiHazElhagyasMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.BefogadoID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{11}' AS RokoniAg,'Örökbefogadás előtti eljárás' AS Place
                        FROM (SELECT UgyfelTarsID,UgyfelID FROM GyhivOrokbefogadasElott WHERE UgyfelID IN ({0}) AND UgyfelTarsID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID =F.UgyfelTarsID
                        WHERE U.UgyfelID IS NOT NULL
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{12}' AS RokoniAg,'Nevezett gyám/Gyámságból kizárt' AS Place
                        FROM (SELECT UgyfelID AS UgyfelID2,GyamsKizartID,GyermekID AS UgyfelID FROM GyHivNevezettGyamMain WHERE GyermekID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.UgyfelID2,F.GyamsKizartID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{9}' AS RokoniAg,'Jognyilatkozat a cselekvőképesség későbbi korlátozására' AS Place
                        FROM (SELECT Kepviselo1ID,JogNyilAdoID,UgyfelID FROM GyHivJognyilCselkepKorlaMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.JogNyilAdoID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{13}' AS RokoniAg,'Iskoláztatási támogatás folyósításának szüneteltetése/szüneteltetésének megszüntetése' AS Place
                        FROM (SELECT Kepviselo1ID,EsetiGID,UgyfelID FROM GyHivIskolaztatasiSzunetMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.EsetiGID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}' AS RokoniAg,'Gyermek foglalkoztatásának engedélyezése' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,UgyfelID FROM GyHivGyermekFoglalkEngMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Cselekvőképességet nem érintő támogatott döntéshozatal' AS Place
                        FROM (SELECT Kepviselo1ID,SegitoID,KirGyamID,SegitsegreSzoruloID AS UgyfelID FROM GyHivCselKepNemEriTamttDonHozlMain WHERE SegitsegreSzoruloID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.SegitoID,F.KirGyamID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Családi jogállás' AS Place
                        FROM (SELECT Kepviselo1ID,MehmagAnya,MehmagApa,C_EsetiGID,D_EsetiGID,E_EsetiGID,UgyfelID FROM GyHivCsalJogallasMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.MehmagAnya,F.MehmagApa,F.C_EsetiGID,F.D_EsetiGID,F.E_EsetiGID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Családba fogadás' AS Place
                        FROM (SELECT Kepviselo1ID,CsalFogadoID,CsalFogado2ID,UgyfelID FROM GyHivCsalFogMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.CsalFogadoID,F.CsalFogado2ID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Családi pótlék természetben' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,EsetiGID,UgyfelID FROM GyHivCsaladiPotTermMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID,F.EsetiGID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}' AS RokoniAg,'Gyermekvédelmi gyám kirendelése' AS Place
                        FROM (SELECT KepviseloID,GyermekID AS UgyfelID FROM GyhivGyamKirendeles WHERE GyermekID IN ({0}) AND KepviseloID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID =F.KepviseloID
                        WHERE U.UgyfelID IS NOT NULL
                    UNION
                    SELECT U.UgyfelID AS ErintettID,U.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{12}' AS RokoniAg,'Házasságkötés engedélyezése' AS Place
                        FROM (SELECT AnyaKonyvVezetoID,UgyfelID,Ugyfel2ID FROM GyHivHazKotEng WHERE (UgyfelID IN ({0}) OR Ugyfel2ID IN ({0}) ) AND AnyaKonyvVezetoID NOT IN ({5})   ) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.AnyaKonyvVezetoID,F.UgyfelID,F.Ugyfel2ID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Családon belüli erőszak' AS Place
                        FROM (SELECT Kepviselo1ID,BantalmazoID,UgyfelID FROM GyHivCsalBelEr WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.BantalmazoID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Örökbefogadhatóvá nyilvánítás' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,AtmNevHatGyHivatalID,EsetiGID,GondozoID,UgyfelID FROM GyHivOrokbefGyerOrokbefNyilvMain 
                            WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID,F.AtmNevHatGyHivatalID,F.EsetiGID,F.GondozoID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Gyámság alatt áll' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,UgyfelID FROM GyHivGyamGondAlattMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})

                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Utógondozói ellátás' AS Place
                        FROM (SELECT Kepviselo1ID,GondnokID,ElhelyezesTermID,UgyfelID FROM GyHivUtogondozoiMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.GondnokID,F.ElhelyezesTermID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{11}' AS RokoniAg,'Nevelési felügyelet' AS Place
                        FROM (SELECT Kepviselo1ID,UgyfelID FROM GyHivNevFelugyeletMain WHERE UgyfelID IN ({0}) AND Kepviselo1ID NOT IN ({5})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID =F.Kepviselo1ID
                        WHERE U.UgyfelID IS NOT NULL
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Ideiglenes hatályú elhelyezés' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,Elh_HelyeHarmadikSz,Gondozas_TermSzemelyID,UgyfelID FROM GyHivIdeiglHatElhMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID,F.Elh_HelyeHarmadikSz,F.Gondozas_TermSzemelyID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Védelembe vétel' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,VedonoID,GyermekOrvosID,CsaladGondozoID,UgyfelID FROM GyHivVedelembeVetelMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID,F.VedonoID,F.GyermekOrvosID,F.CsaladGondozoID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Vagyoni adatok' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,VagyonKezeloID,VagyonKezelo2ID,UgyfelID FROM GyHivKkVagyoniMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID,F.VagyonKezeloID,F.VagyonKezelo2ID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{13}' AS RokoniAg,'Gondnokság alatt áll' AS Place
                        FROM (SELECT Kepviselo1ID,TobbesGondnokID,UgyfelID FROM GyHivGondnoksagMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.TobbesGondnokID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Nevelésbe vétel' AS Place
                        FROM (SELECT Kepviselo1ID,ElhelyezesTermID,UgyfelID FROM GyHivNevelesbeVettMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.ElhelyezesTermID)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{8}/{12}' AS RokoniAg,'Kapcsolattartás' AS Place
                        FROM (SELECT Kepviselo1ID,Kepviselo2ID,KapcstJogosultID,PanaszTevo,UgyfelID FROM GyHivSzuloiKapcsolatt WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID IN (F.Kepviselo1ID,F.Kepviselo2ID,F.KapcstJogosultID,F.PanaszTevo)
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{13}' AS RokoniAg,'Gondnokság alatt áll' AS Place
                        FROM (SELECT ID,UgyfelID FROM GyHivGondnoksagMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN GyHivGondnoksagGondnKirend GK ON GK.GKirFKID=F.ID
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = GK.GKirGondnokID
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{13}' AS RokoniAg,'Közbeeső intézkedés' AS Place
                        FROM (SELECT ID,UgyfelID FROM GyHivIdeiglHatElhMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN GyHivIdeiglHatElhMegv GK ON GK.IdeiglHatElhID=F.ID
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = GK.MUgyfelID
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})

                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{13}' AS RokoniAg,'Gondnokául javasolt' AS Place
                        FROM (SELECT ID,UgyfelID FROM GyHivJognyilCselkepKorlaMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN GyHivJognyilCselkepKorlaGondnJavasolt GK ON GK.FKID=F.ID
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = GK.GondJavGondnokID
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{13}' AS RokoniAg,'Eseti gondnokok száma' AS Place
                        FROM (SELECT ID,UgyfelID FROM GyHivCsaladiPotTermMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN GyHivCsaladiPotlekSzamadas GK ON GK.FKID2=F.ID
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = GK.SzamaEsetiGID
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})
                    UNION
                    SELECT U.UgyfelID AS ErintettID,F.UgyfelID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,'{12}' AS RokoniAg,'Hozzátartozó díjfizetése' AS Place
                        FROM (SELECT ID,UgyfelID FROM GyHivNevelesbeVettMain WHERE UgyfelID IN ({0})) F
                        LEFT OUTER JOIN GyHivNevVetGondDijakEgyeb GK ON GK.FNevVetID4=F.ID
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = GK.FHozzatartID
                        WHERE U.UgyfelID IS NOT NULL AND U.UgyfelID NOT IN ({5})

                ) T

                LEFT OUTER JOIN SzeUgyfel U ON T.UgyfelID=U.UgyfelID 
            ", UserIDS.Substring(1), "Felvételre jogosult", "Ápolt személy", "Képviselt"
    , "Kötelezett személy", UserIDS2.Substring(1)
    , "Levonás esetén célszemély", "Utógondozó", "Képviselő", "Nyilatkozattevő", "Befogadó"
    , "Partner", "Egyéb", "Gondnok");

            // Runs the support and guardianship query. Some branches differ from the common
            // pattern. One takes its role from SzeRokoniAg.MEGNEVEZES. One hard-codes "Kereső".
            // Branches for GyHivNevezettGyamMain, GyhivGyamKirendeles and
            // GyHivCselKepNemEriTamttDonHozlMain key the case on GyermekID or SegitsegreSzoruloID
            // instead of UgyfelID. The marriage branch (GyHivHazKotEng) puts the found person's
            // own ID in the second column, so its Ugyfel shows that same person.
            dt3 = getValueFromSqlCon<DataTable>(con, CMD_Select2, null, null, null, TextAdminStatic(Page));

            // Adds the third-stage rows to the merged table, again keyed on FieldID.
            dt = union(dt, dt3, "FieldID");


            // Extends the exclusion list with the third-stage persons, so the
            // guardianship-application query below can skip them.
            if (dt3 != null && dt3.Rows.Count > 0)
            {
                foreach (DataRow row in dt3.AsEnumerable())
                {
                    UserIDS2 = UserIDS2 + "," + row["FieldID"].ToString();
                }
            }

            // Collects guardianship-application IDs linked to the input clients:
            // EllFelvetel.GyHivKerelemID plus the KerelemID of each guardianship case table. Only
            // the original clients ({0}) are searched, not the persons found so far. UNION removes
            // repeated IDs, and the outer WHERE removes NULLs, so every row holds a usable ID.
            CMD_Select2 = string.Format(@"
                SELECT KerelemID FROM (
                    SELECT GyHivKerelemID AS KerelemID FROM EllFelvetel WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivEletpKjMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivVeglKulfTavMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivSzuloiHazElhagyasMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyhivOrokbefogadasElott WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivGyermekFoglalkEngMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivCsalJogallasMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivCsalJogallasMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivCsalFogMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivHazKotEng WHERE (UgyfelID IN ({0}) OR Ugyfel2ID IN ({0}) )
                    UNION
                    SELECT KerelemID FROM GyHivCsalBelEr WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivGyamGondAlattMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivUtogondozoiMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivNevFelugyeletMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivIdeiglHatElhMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivVedelembeVetelMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivGondnoksagMain WHERE UgyfelID IN ({0})
                    UNION
                    SELECT KerelemID FROM GyHivNevelesbeVettMain WHERE UgyfelID IN ({0}) 
                    UNION
                    SELECT KerelemID FROM GyHivSzuloiKapcsolatt WHERE UgyfelID IN ({0}) 
                ) T WHERE KerelemID IS NOT NULL
            ", UserIDS.Substring(1));

            // Runs the application-ID query. A null or empty result skips the last stage entirely,
            // leaving dt as merged so far.
            dt4 = getValueFromSqlCon<DataTable>(con, CMD_Select2, null, null, null, TextAdminStatic(Page));

            if (dt4 != null && dt4.Rows.Count > 0)
            {
                // KerelemIDs uses the same leading-comma form as the client list. Because dt4 has
                // at least one row inside this block, Substring(1) always yields a non-empty list.
                string KerelemIDs = "";
                DataTable dt5;

                foreach (DataRow row in dt4.Rows)
                {
                    // Example: rows 5 and 9 give ",5,9", which formats into the IN clause as
                    // "5,9".
                    KerelemIDs = KerelemIDs + "," + row["KerelemID"].ToString();
                }


                // Last stage: returns the submitter (BenyujtoID) of each collected guardianship
                // application as {1} "Kérelmező", with Place "Gyámhivatali kérelem". Ugyfel is an
                // empty string, because these rows are not tied to one specific client. {2} is the
                // exclusion list after the third stage, so submitters found earlier are not
                // repeated. The FieldID here comes from the application row itself, not from
                // SzeUgyfel.
                CMD_Select2 = string.Format(@"
                    SELECT BenyujtoID AS FieldID,UgyfelNev+' '+dbo.LongYearMonthDay2(SzulIdo) AS FieldName,'' AS Ugyfel,'{1}' AS RokoniAg,'Gyámhivatali kérelem' AS Place
                        FROM (SELECT BenyujtoID FROM GyHivKerelemMain WHERE ID IN ({0}) AND BenyujtoID IS NOT NUll AND BenyujtoID NOT IN ({2})) F
                        LEFT OUTER JOIN SzeUgyfel U ON F.BenyujtoID=U.UgyfelID
                ", KerelemIDs.Substring(1), "Kérelmező", UserIDS2.Substring(1));

                // Runs the submitter query with the same helper and trailing arguments as the
                // earlier stages.
                dt5 = getValueFromSqlCon<DataTable>(con, CMD_Select2, null, null, null, TextAdminStatic(Page));

                // Merges the submitter rows into the final table. No further append to UserIDS2
                // follows, since no query runs after this one.
                dt = union(dt, dt5, "FieldID");

            }



            // Shows the affected-persons panel only when the merged table exists and has at least
            // one row. A null result or zero rows hides it.
            PanelErintett.Visible = dt != null && dt.Rows.Count > 0;
            // Puts the merged table on the page's shared adatok object. The next line persists
            // that same object, so this assignment has to come first.
            adatok.Erintett = dt;
            // Persists adatok through ServerVariables.Store, keyed by the current module ID from
            // WebIKSZ.getModulIDStat(). This lets the collected persons be read back outside this
            // call.
            ServerVariables.Store.storeLocalParams<Datas>(Page, "", WebIKSZ.getModulIDStat().ToString(), adatok);
            // Binds the merged table to GridViewErintett through the page's refresh helper,
            // passing null as its third argument. The null-or-empty case is handed to refresh
            // unchanged.
            refresh(dt, GridViewErintett, null);
        }
    }
}
