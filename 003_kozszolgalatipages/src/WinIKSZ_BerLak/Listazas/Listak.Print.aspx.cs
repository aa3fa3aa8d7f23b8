/*
 * Builds the SQL text for the rental-housing list the user picked and hands it to a report page
 * opened in a popup. PrintClick first picks one query by SelectedListType and, for the Egyeb type,
 * by the text of the selected radio button. Two branches first check a required date box and stop
 * with a message when it is empty. A non-empty query is paired with the result of getWhere in a
 * ListParam and stored through Store.storeReportParams under the module ID. A second if-chain then
 * opens the report page for the same selection, after the parameters are already stored.
 */
using kozszolgalati.Classes;
using Fuggvenyek;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {
        /// <summary>
        /// Click handler with two chained dispatches over the same selection. The first fills
        /// strAll, and for one type strBerlemeny. The second picks the popup URL. A case present in
        /// the first chain but not the second stores parameters without opening any report. A case
        /// present only in the second opens a report without storing new parameters.
        /// </summary>
        protected void PrintClick(object sender, EventArgs e)
        {
            // Stays empty when no branch matches, for example an Egyeb radio value that none of
            // the branches handle. The Length check before storing relies on that empty value.
            string strAll = "";
            // Only the BerlemenyEllenorzes branch sets this, through an out argument. Every other
            // list passes null as the second argument of getWhere.
            string strBerlemeny = null;
            if (SelectedListType.Equals(ListType.Lakas))
            {
                // Flat list, one row per flat and matching active rental. The address expression,
                // repeated in later queries, builds postcode, settlement, then the lot number only
                // when there is no street name. Street, house number, building with 'ép', stairway
                // with 'lh' and floor/door follow. For example, floor null and door 5 yields '
                // /5'. The room text joins whole and half rooms, so 2 and 1 give '2 + 1 fél'. Here
                // a half-room count of 0 is left out. The derived table's own rank is shadowed by
                // the outer row_number ordered by lot, street, house and rental date.
                strAll = $@"
                    SELECT 
                        row_number() over (order by Helyrajziszam,UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet,BerlesDatum) as rank
                        ,CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName                                
                        , CAST(Szobaszam AS VARCHAR(1))+
                            CASE WHEN FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                        , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                        , (SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat                                
                        , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                            + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                            + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                            + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                            + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                            + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                            + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                        AS Cim
                        , (SELECT MEGNEVEZES AS KOMF FROM BerLakAllapot WHERE ID=AllapotID) AS Allapot   
                        , dbo.getBerLakKozmuvek( Kozmuvek) AS NameKozmuvek
                        , dbo.getBerLakFaulty(BL.ID) AS NameFaulty
                        , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                        , ISNULL(CONVERT(VARCHAR(12),BA.BerlesDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),BA.BerlesVege,102),''),'-') AS BerlesDatuma
                    FROM (SELECT row_number() over (order by ID) as rank,ID,Aktivitas,Tipus,Szobaszam,FelSzobaSzam,Alapterulet,Komfortfokozat,TelepulesID,UtcaID,Epulet,LepcsoHaz,Emelet,Ajto,HazSz
                            ,Helyrajziszam,AllapotID,Kozmuvek
                          FROM BerLakLakasok) BL
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.LakasID=BL.ID AND ISNULL(EljarasAllapot,'Q') IN ('E','L','M')
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID";
            }
            else if (SelectedListType.Equals(ListType.Palyazat))
            {
                // Tender list driven by BerLakPalyazat, whose rank comes from the inner row_number
                // over KiirasDatum and LakasID. A tender with several rentals joined through
                // PalyazatID repeats with the same rank. FelSzobaSzam 0 prints as ' + 0 fél' here,
                // unlike the flat list. TarsDB divides the floor area by one plus the number of
                // co-tenants, so 60 with 2 co-tenants gives 20. KISDB counts co-tenants whose
                // birth date plus 18 years is still after the current date. Beteg is 'Igen' only
                // when EgeszsegKar is 1.
                strAll = $@"
                    SELECT rank
                            ,PA.IktatoSzam
                            , ISNULL(CONVERT(VARCHAR(12),PA.KiirasDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),PA.LejaratDatum,102),''),'-') AS KiirasDatuma
                            ,CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName                                
                            , CAST(Szobaszam AS VARCHAR(1))+
                                CASE WHEN FelSzobaSzam IS NOT NULL THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                            , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                            , (SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat     
                            ,(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogcim BJ WHERE BJ.ID=PA.JogcimID) AS Jogcim
                            , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                            AS Cim
                            , (SELECT MEGNEVEZES AS KOMF FROM BerLakAllapot WHERE ID=AllapotID) AS Allapot   
                            , dbo.getBerLakKozmuvek( Kozmuvek) AS NameKozmuvek
                            , dbo.getBerLakFaulty(BL.ID) AS NameFaulty
                            , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                            , ISNULL(CONVERT(VARCHAR(12),BA.BerlesDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),BA.BerlesVege,102),''),'-') AS BerlesDatuma
                            , (SELECT MEGNEVEZES FROM BerLakElutasitasOk WHERE ID=ElutasitasOkID) AS ElutOK       
                            , (SELECT BL.Alapterulet/(1+COUNT(*)) FROM BerLakBerloTars TA WHERE TA.BerbeAdasID=BA.ID ) AS TarsDB       
                            ,CASE WHEN ISNULL(BA.EgeszsegKar,0)=1 THEN 'Igen' ELSE '-' END AS Beteg    
                            ,(SELECT COUNT(*) FROM BerLakBerloTars TA 
                                LEFT OUTER JOIN SzeUgyfel UG ON TA.UgyfelID=UG.UgyfelID 
                                WHERE TA.BerbeAdasID=BA.ID AND DATEADD(year, 18, UG.SzulIdo)>GETDATE()) AS KISDB        
                    FROM ( SELECT row_number() over ( order by KiirasDatum,LakasID) as rank,ID,IktatoSzam,LakasID,KiirasDatum,LejaratDatum,JogcimID,Osszeg,UgyintezoID FROM BerLakPalyazat) PA
                    LEFT OUTER JOIN BerLakLakasok BL ON PA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.PalyazatID=PA.ID 
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID";
            }
            else if (SelectedListType.Equals(ListType.Palyazo))
            {
                // Applicant list that reaches rentals in two steps. BT is the rental tied to the
                // tender. BA then matches every rental of that same client, so one tender row can
                // repeat once per rental the client has. Ugyfel comes from BT's client, while
                // BerlesDatuma and ElutOK come from BA. ElutOK shows the rejection reason when one
                // is set, otherwise the termination reason, otherwise NULL.
                strAll = $@"
                    SELECT rank
                            ,PA.IktatoSzam
                            , ISNULL(CONVERT(VARCHAR(12),PA.KiirasDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),PA.LejaratDatum,102),''),'-') AS KiirasDatuma
                            , CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName                                
                            , CAST(Szobaszam AS VARCHAR(1))+
                                CASE WHEN FelSzobaSzam IS NOT NULL THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                            , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                            , (SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat     
                            ,(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogcim BJ WHERE BJ.ID=PA.JogcimID) AS Jogcim
                            , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                            AS Cim
                            , (SELECT MEGNEVEZES AS KOMF FROM BerLakAllapot WHERE ID=AllapotID) AS Allapot   
                            , dbo.getBerLakKozmuvek( Kozmuvek) AS NameKozmuvek
                            , dbo.getBerLakFaulty(BL.ID) AS NameFaulty
                            , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                            , ISNULL(CONVERT(VARCHAR(12),BA.BerlesDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),BA.BerlesVege,102),''),'-') AS BerlesDatuma

                            , CASE WHEN BA.ElutasitasOkID IS NOT NULL THEN (SELECT MEGNEVEZES FROM BerLakElutasitasOk WHERE ID=BA.ElutasitasOkID)
                                   WHEN BA.MegszOkID IS NOT NULL THEN (SELECT MEGNEVEZES FROM BerLakMegszuntetesOk WHERE ID=BA.MegszOkID)
                                   ELSE NULL END AS ElutOK                            
                    FROM ( SELECT row_number() over ( order by KiirasDatum,LakasID) as rank,ID,IktatoSzam,LakasID,KiirasDatum,LejaratDatum,JogcimID,Osszeg,UgyintezoID FROM BerLakPalyazat) PA
                    LEFT OUTER JOIN BerLakLakasok BL ON PA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    LEFT OUTER JOIN BerLakBerbeAdas BT ON BT.PalyazatID=PA.ID 
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BT.UgyfelID=BA.UgyfelID
                    LEFT OUTER JOIN SzeUgyfel U ON BT.UgyfelID=U.UgyfelID";
            }
            else if (SelectedListType.Equals(ListType.Berles))
            {
                // Rental list with one row per BerLakBerbeAdas record, numbered by client name,
                // birth date and recording date. HatSzam prefers MegallHatSzam and falls back to
                // ElutHatSzam. Jogcim here is read from the rental's own JogcimID, not from a
                // tender. ElutOK uses the same rejection-then-termination order as the applicant
                // list.
                strAll = $@"
                    SELECT row_number() over ( order by UgyfelNev,SzulIdo,BA.RogzitesDatuma) as rank,
                    CASE WHEN BA.MegallHatSzam IS NOT NULL THEN BA.MegallHatSzam 
 	                     WHEN BA.ElutHatSzam IS NOT NULL THEN BA.ElutHatSzam    
                         ELSE NULL END AS HatSzam
                      , CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName                                
                      , CAST(Szobaszam AS VARCHAR(1))+
                            CASE WHEN FelSzobaSzam IS NOT NULL THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                      , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                      , (SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat     
                      ,(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogcim BJ WHERE BJ.ID=BA.JogcimID) AS Jogcim
                      , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                          + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                          + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                          + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                          + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                          + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                          + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                      AS Cim
                      , (SELECT MEGNEVEZES AS KOMF FROM BerLakAllapot WHERE ID=AllapotID) AS Allapot   
                      , dbo.getBerLakKozmuvek( Kozmuvek) AS NameKozmuvek
                      , dbo.getBerLakFaulty(BL.ID) AS NameFaulty
                      , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                      , ISNULL(CONVERT(VARCHAR(12),BA.BerlesDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),BA.BerlesVege,102),''),'-') AS BerlesDatuma
                      , CASE WHEN BA.ElutasitasOkID IS NOT NULL THEN (SELECT MEGNEVEZES FROM BerLakElutasitasOk WHERE ID=BA.ElutasitasOkID)
                             WHEN BA.MegszOkID IS NOT NULL THEN (SELECT MEGNEVEZES FROM BerLakMegszuntetesOk WHERE ID=BA.MegszOkID)
                             ELSE NULL END AS ElutOK
                    FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID 
                    LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID";
            }
            else if (SelectedListType.Equals(ListType.BerletiDij))
            {
                // Rent-fee list joining each rental to its fee rows. Because the join is a left
                // join, a rental without any fee row still appears, with NULL Osszeg, Fizetve and
                // EsedekesDatum. The query text is assigned before the due-date check below, but
                // the early return discards it.
                strAll = $@"
                SELECT row_number() over ( order by UgyfelNev) as rank,  Osszeg, Fizetve
                    ,EsedekesDatum 
                    , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                    , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                                    + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                                    + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                                    + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                                    + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                                    + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                                    + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                                                AS Cim
                FROM BerLakBerbeAdas BA
                LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                LEFT OUTER JOIN BerLakBerletiDij BD ON BA.ID=BD.BerbeAdasID
                LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID";
                // The due date box must be filled. On an empty box the handler ends here, so no
                // parameters are stored and no report is opened.
                if (InputDateEloiras.Text.Length == 0)
                {
                    MyMasterPage.setLBLMessage("Bérleti díj lista hívásának előfeltétele, az esedékesség dátumának kitöltése!", false);
                    return;
                }
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Lakásleltár"))
            {
                // Inventory list with one row per item per flat. A flat without items still
                // appears once, with NULL Item and LeltariSzam. rank comes from the inner
                // row_number over flat ID, so all items of one flat share the same number.
                strAll = $@"
                        SELECT 
                            rank
                            ,CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName                                
                            , CAST(Szobaszam AS VARCHAR(1))+
                                CASE WHEN FelSzobaSzam IS NOT NULL THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                            , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                            , (SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat                                
                            , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                            AS Cim
                            , (SELECT MEGNEVEZES AS KOMF FROM BerLakAllapot WHERE ID=AllapotID) AS Allapot   
                            , dbo.getBerLakKozmuvek( Kozmuvek) AS NameKozmuvek
                            , BI.Item, BI.LeltariSzam
                        FROM (SELECT row_number() over (order by ID) as rank,ID,Aktivitas,Tipus,Szobaszam,FelSzobaSzam,Alapterulet,Komfortfokozat,TelepulesID,UtcaID,Epulet,LepcsoHaz,Emelet,Ajto,HazSz
                                ,Helyrajziszam,AllapotID,Kozmuvek
                              FROM BerLakLakasok) BL
                        LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN BerLakItems BI ON BI.LakasokID=BL.ID";
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Bérlőtársi szerződéssel nem rendelkező tagok"))
            {
                // Lists co-tenant records with client name and birth date, start date and the
                // address taken from BerLakasView, numbered by address then name. diffYearsCalc
                // turns days since birth into whole years by subtracting 0.5 before rounding. For
                // example, 7200 days gives 19.73 minus 0.5, which is 19.23, and rounds to 19.
                strAll = $@"SELECT row_number() over ( order by Cim,UgyfelNev) AS rank
                        ,U.UgyfelNev +' ('+ CONVERT(VARCHAR(12),U.SzulIdo,102)+')' AS UgyfelNev
                        ,CONVERT(VARCHAR(12),U.SzulIdo,102) AS SzulIdo,CONVERT(VARCHAR(12),BT.Kezdete,102) AS Kezdete,LW.Cim
                        ,CAST( ROUND(DATEDIFF(DAY, SzulIdo, GetDate()) / 365.0 -0.5,0) AS INT) diffYearsCalc
                    FROM BerLakBerloTars BT               
                    LEFT OUTER JOIN SzeUgyfel U ON BT.UgyfelID=U.UgyfelID 
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BT.BerbeAdasID=BA.ID
                    LEFT OUTER JOIN BerLakasView LW ON BA.LakasID=LW.ID";
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Számla egyenleg lekérdezése"))
            {
                // The statement month is checked before any query text is built. On an empty box
                // the handler ends, storing and opening nothing.
                if (InputShortDateEgyenleg.Text.Length == 0)
                {
                    MyMasterPage.setLBLMessage("Számla egyenleg lekérdezése lista hívásának előfeltétele, az számlakivonat hónapja kitöltése!", false);
                    return;
                }
                // Balance list of payments tied to a rental (BerbeAdasID not NULL) for one
                // statement month. The month filter compares CONVERT style 102 (yyyy.mm.dd) cut to
                // 7 characters, so the box text has to read like 'yyyy.mm'. Single quotes in it
                // are doubled to keep it inside the literal. rank restarts for each
                // SzamlaSorSzama. osszesen adds the opening balance of the transaction on the same
                // account and statement date to the sum of payments on earlier statement dates.
                // osszesen2 uses <= and so also includes the current statement date.
                strAll = $@"
                    SELECT
                        ROW_NUMBER() OVER ( PARTITION BY BF.SzamlaSorSzama ORDER BY UgyfelNev) AS rank
                        ,BerLakImportAzon
                        ,Osszeg
                        ,BF.BefizetesKelte
                        ,BF.SzamlaSorSzama
                        ,'{InputShortDateEgyenleg.Date.GetShortDateHU()}' AS SzamlaKivonatKelte 
                        ,(SELECT TOP 1 BT.Nyito FROM BerLakBefizetesek BF2
                            LEFT OUTER JOIN BerLakTranzakcio BT ON BF2.TranzakcioID=BT.ID
                            WHERE BerbeAdasID IS NOT NULL AND BF.SzamlaSorSzama=BT.SzamlaSorSzama AND TranzakcioID IS nOT NULL
                            AND SzamlaKivonatKelte=BF.SzamlaKivonatKelte)+
                         ISNULL((SELECT SUM(Osszeg) FROM BerLakBefizetesek 
	                        WHERE BerbeAdasID IS NOT NULL AND BF.SzamlaSorSzama=SzamlaSorSzama AND  SzamlaKivonatKelte<BF.SzamlaKivonatKelte
                        ),0) AS osszesen
                        ,(SELECT TOP 1 BT.Nyito FROM BerLakBefizetesek BF2
                            LEFT OUTER JOIN BerLakTranzakcio BT ON BF2.TranzakcioID=BT.ID
                            WHERE BerbeAdasID IS NOT NULL AND BF.SzamlaSorSzama=BT.SzamlaSorSzama AND TranzakcioID IS nOT NULL
                            AND SzamlaKivonatKelte=BF.SzamlaKivonatKelte)+
                        ISNULL((SELECT SUM(Osszeg) FROM BerLakBefizetesek 
	                        WHERE BerbeAdasID IS NOT NULL AND BF.SzamlaSorSzama=SzamlaSorSzama AND  SzamlaKivonatKelte<=BF.SzamlaKivonatKelte
                        ),0) AS osszesen2
                        , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                        , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                            + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                            + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                            + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                            + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                            + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                            + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                        AS Cim
                    FROM BerLakBefizetesek BF 
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.ID=BF.BerbeAdasID
                    LEFT OUTER JOIN SzeUgyfel U ON BF.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    WHERE BerbeAdasID IS NOT NULL AND CONVERT(VARCHAR(7),BF.SzamlaKivonatKelte,102) ='{InputShortDateEgyenleg.Text.Replace("'", "''")}'";
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Korábbi bérlők tartozásai"))
            {
                // Debts of former tenants. Tartozas is the sum of fees flagged Fizetve='S' that
                // are already due, minus all payments for that rental, so 30000 due and 20000 paid
                // gives 10000. The WHERE keeps only rentals that have ended, where payments minus
                // those fees is below zero. It also requires a later rental of the same flat by a
                // different client. A rental with no later BA2 row has NULL U2, so the client
                // comparison is not true and the row is dropped. DISTINCT removes repeats caused
                // by several later rentals before the outer numbering by Ugyfel.
                strAll = $@"SELECT row_number() over ( order by X.Ugyfel) as rank, X.* FROM ( SELECT DISTINCT 
                                             ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel, ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                                    + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                                    + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                                    + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                                    + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                                    + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                                    + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END AS Cim, CONVERT(VARCHAR(12),BA.BerlesVege,102) as BerlesVege, 
                                             (SELECT SUM(Osszeg) FROM BerLakBerletiDij WHERE BerbeAdasID = BA.ID AND Fizetve='S' AND EsedekesDatum<=GETDATE() )
                                              -
                                             (ISNULL((SELECT SUM(Osszeg) FROM BerLakBefizetesek WHERE BerbeAdasID = BA.ID),0)) as Tartozas
                                     FROM BerLakBerbeAdas BA
                                      LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                                      LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                                      LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                                      LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
				                      LEFT OUTER JOIN BerLakBerbeAdas BA2 ON BA.LakasID = BA2.LakasID AND BA.BerlesDatum < BA2.BerlesDatum
				                      LEFT OUTER JOIN SzeUgyfel U2 ON BA2.UgyfelID=U2.UgyfelID
                                     WHERE U.UgyfelID ! = U2.UgyfelID AND BA.BerlesVege IS NOT NULL AND BA.BerlesVege<=GETDATE() AND
                                             (ISNULL((SELECT SUM(Osszeg) FROM BerLakBefizetesek WHERE BerbeAdasID = BA.ID),0)
                                             -
                                             (SELECT SUM(Osszeg) FROM BerLakBerletiDij WHERE BerbeAdasID = BA.ID AND Fizetve='S' AND EsedekesDatum<=GETDATE() ))<0 
                                     ) AS X ";
            }
            else if (SelectedListType.Equals(ListType.BerlemenyEllenorzes))
            {
                // The inspection query comes from GetSQLBerlemenyEllenorzes, which also returns
                // the second filter string through strBerlemeny. That string is later passed to
                // getWhere.
                strAll = GetSQLBerlemenyEllenorzes(out strBerlemeny);
            }
            else if (SelectedListType.Equals(ListType.HibaBejelento))
            {
                // Fault-report list. When BejelentoABerlo is 0, the reporter's name and phone are
                // taken from the report itself. Otherwise they come from the tenant's client
                // record, where a non-empty Mobil is preferred over Telefon. Statusz maps 0 to
                // 'Új', 1 to 'Folyamatban' and any other value to 'Elintézett'. The reporting
                // officer's name is looked up through KiallitoID.
                strAll = $@"
                    SELECT row_number() over ( order by UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,UgyfelNev) as rank 
                        , CASE WHEN BejelentoABerlo=0 THEN BH.BejelentoNeve ELSE UgyfelNev END AS BejelentoNeve
                        , CASE WHEN BejelentoABerlo=0 THEN BH.Telefon ELSE 
    		                    CASE WHEN U.Mobil IS NOT NULL AND LEN(U.Mobil)>0 THEN U.Mobil ELSE U.Telefon END 
    	                    END AS Telefon
                        , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                              + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                              + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                              + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                              + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                              + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                              + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                                          AS Cim
                        , BH.BejelentesDatuma,BH.KiallitasDatuma,BH.HatarIdo,BH.BejelentesiSzam
                        , CASE Statusz WHEN 0 THEN 'Új' WHEN 1 THEN 'Folyamatban' ELSE 'Elintézett' END AS Statusz
                        , MN.Megnevezes,BH.HibaLeirasa,BH.Megjegyzes,BH.MunkaLeiras
                        ,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BH.KiallitoID) AS Kiallito
    
                    FROM BerLakHibaBejelento BH
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BH.BerbeadasID=BA.ID
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakMunkanem MN ON BH.MunkanemID=MN.ID
                    LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID";
            }
            else if (SelectedListType.Equals(ListType.Kesedelmek))
            {
                // Late-payment list, one row per BerLakKesedelem record, numbered by client,
                // address and due date. Kiegyenlitve shows '--' while no settlement date is set.
                // Tipus 0 maps to rent, 1 to utility fees, and any other value to the shared-cost
                // label.
                strAll = $@"
                        SELECT 
	                        ROW_NUMBER() OVER ( ORDER BY UgyfelNev, Cim, EsedekessegDatuma) AS rank,
	                        u.UgyfelNev, bv.Cim, bk.Osszeg,
	                        convert(varchar, bk.EsedekessegDatuma, 102) AS Esedekesseg,
	                        CASE
		                        WHEN bk.KiegyenlitesDatuma IS NULL THEN '--' 
		                        ELSE convert(VARCHAR(30), bk.KiegyenlitesDatuma, 102) 
		                        END AS Kiegyenlitve ,
	                        CASE
		                        WHEN bk.Tipus = 0 THEN 'Bérleti díj'
		                        WHEN bk.Tipus = 1 THEN 'Közműveknek megfizetett díj'
		                        ELSE 'Közös költség'
		                        END AS Mivel
                        FROM dbo.BerLakKesedelem bk
                        LEFT OUTER JOIN dbo.BerLakBerbeAdas ba ON bk.BerbeAdasID = ba.ID
                        LEFT OUTER JOIN dbo.BerLakasView bv ON ba.LakasID = bv.ID
                        LEFT OUTER JOIN dbo.SzeUgyfel u ON ba.UgyfelID = u.UgyfelID
                ";
            }

            // Parameters are stored only when a query was chosen. The popup opened below reads its
            // data from what was stored here, so storing has to happen first.
            if (strAll.Length > 0)
            {
                // The first getWhere argument is always null here. The second is strBerlemeny,
                // which is non-null only on the inspection path.
                ListParam param = new ListParam(strAll, getWhere(null, strBerlemeny));
                Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), param);
            }
            // The report page chosen here must match the query stored above for the same
            // selection. Adding a list type means adding a branch to both chains.
            if (SelectedListType.Equals(ListType.Lakas))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/BerlakasReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Palyazat))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/PalyazatReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Palyazo))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/PalyazoReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.BerletiDij))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/BerletiDijReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Berles))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/BerlemenyReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Bérlőtársi szerződéssel nem rendelkező tagok"))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/NincsSzerzodesReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Lakásleltár"))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/LeltarReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Számla egyenleg lekérdezése"))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/EgyenlegReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Egyeb) && RadioButtonListListType.SelectedValue.Equals("Korábbi bérlők tartozásai"))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/KorabbiBerloTartozas.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.BerlemenyEllenorzes) && InputDropDownSimpleEllenorzesTipusa.Value.Equals("1"))
            {
                // The inspection parameters were already stored above. When the due-date range is
                // empty, only the message is shown and no report window opens.
                if (string.IsNullOrEmpty(DatumValasztoControlEsedekesIdotartam.getDatumFromValue()))
                {
                    MyMasterPage.setLBLMessage("Esedékesség megjelölése kötelező!", false);
                }
                else
                {
                    PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/EsedekesEllenorzesekReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
                }
            }
            else if (SelectedListType.Equals(ListType.BerlemenyEllenorzes) && InputDropDownSimpleEllenorzesTipusa.Value.Equals("2"))
            {
                // Value "2" of the inspection type dropdown opens this report. Any value other
                // than "1", "2" or "3" opens nothing, although the query was still stored.
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/KiiratlanEllenorzesekReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.BerlemenyEllenorzes) && InputDropDownSimpleEllenorzesTipusa.Value.Equals("3"))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/UjraEllenorzesReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.HibaBejelento))
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/HibabejelentoReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (SelectedListType.Equals(ListType.Kesedelmek))
            {
                // Late-payment report. Like every popup call here, it uses a path relative to this
                // page with MODAL=1 in the query string.
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_BerLak/report/KesedelmekReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
        }
    }
}
