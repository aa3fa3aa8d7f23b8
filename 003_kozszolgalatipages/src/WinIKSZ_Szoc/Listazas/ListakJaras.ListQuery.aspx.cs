/*
 * Builds one SQL query from the list page's controls, runs it and stores the resulting table for
 * the report, or shows a message and returns false. selectAllit first picks a select list (sqlOA,
 * or sqlOB when vansel is false), a FROM/JOIN part (sqlOD) and a WHERE part (sqlOE) from the
 * chosen list type and the current module. Each visible filter panel then appends joins to sqlOD
 * and AND conditions to sqlOE, sharing the table aliases chosen by the list type. The pieces are
 * concatenated and passed to selectAllDatabase together with totalsor and vissza. For two module
 * 14 statistics the rank column is renumbered per group before Store.storeReportParams saves the
 * table. sqlSzoveg doubles single quotes for values that are placed inside string literals.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using static kozszolgalati.pages.GyamHivatal.report.KovetelesekAnalitikusNyilv;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class ListakJaras : Page
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a T-SQL string
        /// literal, e.g. a'b becomes a''b. A null input comes back as null; the callers shown pass
        /// it to string.Format, where a null argument is written as empty text.
        /// </summary>
        private static string sqlSzoveg(string ertek)
        {
            return ertek == null ? ertek : ertek.Replace("'", "''");
        }
        /// <summary>
        /// Returns true once a result has been stored and false after a message has been shown.
        /// With vansel true the query uses sqlOA and sqlOD as built; with vansel false it uses
        /// sqlOB and removes the {1} marker from sqlOD. The {0} and {1} markers in the SQL texts
        /// are not filled here; they reach selectAllDatabase inside the query string. Empty date
        /// bounds are written back into their controls, so later reads in this method see completed
        /// ranges.
        /// </summary>
        private bool selectAllit(bool vansel = true)
        {
            // Select list for the vansel=true path. Each list type replaces it or appends columns
            // to it.
            String sqlOA = "";
            // Select list for the vansel=false path. It stays empty for list types that never
            // assign it.
            String sqlOB = "";

            // FROM clause with its joins. Filter panels append further LEFT OUTER JOINs here when
            // their conditions need another table alias.
            String sqlOD = "";
            // WHERE text. The list type starts it, usually with WHERE 1=1 or a ModulID test, so
            // every later filter can be appended as an AND piece.
            String sqlOE = "";
            String sqlOG = "";

            // Passed unchanged to selectAllDatabase. Only the name-only list and list type 13 set
            // it to false.
            bool totalsor = true;
            // Closing condition that keeps only F rows with Rontott equal to 0. It becomes the
            // last WHERE piece unless the list type is 6, 14 or 15.
            String toSelOfs = " AND F.Rontott=0 ";
            // Stays empty, or receives toSelOfs once all filters are built.
            String toOuterJ = "";

            // Comma-separated column names handed to selectAllDatabase. Most list types replace
            // the default db with their own order of columns.
            string vissza = "db";


            // Name-only list: the query starts from SzeUgyfel instead of EllFelvetel, and the
            // list-type chain in the else branch is skipped entirely. The PanelTamAdat and
            // PanelKerelem blocks further down also test this box and add nothing. PanelUgyfel
            // filters still apply, because they refer only to UV, ULC and KLC, which this FROM
            // part defines.
            if (GraphicalCheckBoxCsakNevsor.Checked)
            {
                totalsor = false;
                // The computed UgyfelID column multiplies the real id by 100 and adds the {0}
                // marker. For example, id 1234 with the marker replaced by 7 gives 123407. The
                // last two digits carry the marker value, and integer division by 100 gives back
                // the id as long as that value stays between 0 and 99.
                sqlOA =
                    "SELECT row_number() OVER (ORDER BY UV.UgyfelNev) AS rank,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID";
                // EllFelvetel is left-joined as F so that the closing F.Rontott piece, and any
                // panel filter that tests F columns, can resolve against this client-based FROM
                // part.
                sqlOD =
                    "{1} FROM SzeUgyfel UV " +
                    " LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1" +
                    " LEFT OUTER JOIN EllFelvetel F ON  UV.UgyfelID = F.UgyfelID" +
                    " LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID" +
                    " LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID" +
                    " LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID";
                // Same columns as sqlOA, with the {1} marker placed right after SELECT. It is used
                // when vansel is false.
                sqlOB =
                    "SELECT {1} row_number() over (ORDER BY UV.UgyfelNev) AS rank,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID";
                // 1=1 lets every later condition start with AND, whether or not anything came
                // before it.
                sqlOE = " WHERE 1=1";
                // The db column comes first, followed by UgyfelNev, the column that row_number
                // orders by.
                vissza = "db,UgyfelNev";
            }
            else
            {
                // Default select list for record-based lists. row_number orders by
                // EV.EllatasJogcim and then UV.UgyfelNev, and list types 1 to 4 append further
                // columns to this text.
                sqlOA =
                    "SELECT row_number() over (order by EV.EllatasJogcim,UV.UgyfelNev) AS rank,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID";
                // Record-based lists start from EllFelvetel F. Client, address and settlement
                // tables are left-joined, so a record whose address row is missing still appears,
                // with a NULL Cim.
                sqlOD =
                    @"{1} FROM EllFelvetel F
                        LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID
                        LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID
                        LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1
                        LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID
                        LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID
                        LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID";


                //iksz ebben a blokkban állítja beszérűsíteni a listalekérdezést az aktuális modululra
                if (MyMasterPage.getModulID() == 15)
                {
                    // Module 15 gets no ModulID restriction. Every other module sees only
                    // EllFelvetel rows carrying its own ModulID.
                    sqlOE = " WHERE 1=1";
                }
                else
                {
                    sqlOE = String.Format(" WHERE F.ModulID={0} ", MyMasterPage.getModulID().ToString());
                }

                // For list type 1 the PugyPenzugy join is added only with VanOsszeg. That is
                // exactly the case in which the sqlPN conditions built later refer to alias P, so
                // the alias exists whenever it is used.
                if (DropDownListListaTipus.SelectedValue == "1")
                {
                    sqlOA = sqlOA + ",EV.EllatasJogcim";
                    if (GraphicalCheckBoxVanOsszeg.Checked)
                    {
                        sqlOD = sqlOD +
                          " LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID";
                    }
                    vissza = "db,EllatasJogcim,UgyfelNev";
                    // Unlike sqlOA, this select also carries UV.Adoszam and the formatted SzulIdo.
                    // row_number uses the same ordering.
                    sqlOB =
                        "SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.Adoszam,UV.UgyfelID*100+{0} AS UgyfelID";
                }
                else if (DropDownListListaTipus.SelectedValue == "2")
                {
                    // Type 2 adds record columns to sqlOA. The sqlOB variant below brings in
                    // further computed columns.
                    sqlOA = sqlOA + ",EV.EllatasJogcim,F.FelvUgyiratszam,F.FolyositasDatum,F.MegszunesDatuma,F.Apolt_ID ";
                    // Apolt and Gondozott1 to Gondozott3 are scalar subqueries on SzeUgyfel keyed
                    // by the matching F id. Each returns UgyfelNev directly followed by the
                    // formatted SzulIdo, with an empty separator. The Allapot CASE tests in order:
                    // Folyositas 'E', then dbo.szunetel for today equal to 1, then Megszunt=1,
                    // then Folyositas 'R'. The first hit wins, and no hit gives NULL. The three
                    // Szun columns each take the EllSzunet row with the latest Kezdete.
                    sqlOB =
                        @"SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev
                        ,F.FelvUgyiratszam,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum
                        ,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma
                        ,CONVERT(varchar(10),F.JogosultsagVege,102) AS JogosultsagVege
                        ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve
                        ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                        ,CONVERT(varchar(10),F.KovFelulVizsg,102) AS KovFelulVizsg,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS Ugyintezo
                        ,CONVERT(varchar(10),F.KovetkezoEllenorzes,102) AS KovetkezoEllenorzes
                        ,(SELECT UgyfelNev+''+CONVERT(varchar(10),SzulIdo,102) FROM SzeUgyfel WHERE UgyfelID=F.Apolt_ID) AS Apolt
                        ,(SELECT UgyfelNev+''+CONVERT(varchar(10),SzulIdo,102) FROM SzeUgyfel WHERE UgyfelID=F.Gondoz1ID) AS Gondozott1
                        ,(SELECT UgyfelNev+''+CONVERT(varchar(10),SzulIdo,102) FROM SzeUgyfel WHERE UgyfelID=F.Gondoz2ID) AS Gondozott2
                        ,(SELECT UgyfelNev+''+CONVERT(varchar(10),SzulIdo,102) FROM SzeUgyfel WHERE UgyfelID=F.Gondoz3ID) AS Gondozott3
                        ,(SELECT CASE WHEN J.Folyositas='E' THEN 'Egyszeri' WHEN dbo.szunetel(F.Felvetelid,getdate())=1 THEN 'Szünetel' WHEN F.Megszunt=1 THEN 'Megszünt' WHEN J.Folyositas='R' THEN 'Megállapítva' END FROM EllJogcim J WHERE JogcimID=F.JogcimID) Allapot
                        ,(SELECT TOP 1 CONVERT(varchar(10),Kezdete,102) FROM EllSzunet WHERE FelvetelID=F.FelvetelID ORDER BY Kezdete DESC) AS SzunKezd
                        ,(SELECT TOP 1 CONVERT(varchar(10),VarhatoVege,102) FROM EllSzunet WHERE FelvetelID=F.FelvetelID ORDER BY Kezdete DESC) AS SzunVarhato
                        ,(SELECT TOP 1 CONVERT(varchar(10),Vege,102) FROM EllSzunet WHERE FelvetelID=F.FelvetelID ORDER BY Kezdete DESC) AS SzunVeg
                        ,CONVERT(varchar(10),F.HatJogero,102) AS HatJogero
                        ";
                    // With VanOsszeg, type 2 joins PugyPenzugy and requires P.FelvetelID. Only
                    // records with at least one PugyPenzugy row are listed, and a record appears
                    // once per payment row rather than once overall.
                    if (GraphicalCheckBoxVanOsszeg.Checked)
                    {
                        sqlOA = sqlOA + ",P.EsedekesDatum,P.UtalasOsszeg AS Összeg,'' AS csop ";
                        sqlOE = sqlOE + " AND P.FelvetelID IS NOT NULL";
                        sqlOD = sqlOD + " LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID";
                        sqlOB = sqlOB + ",CONVERT(varchar(10),P.EsedekesDatum,102) AS EsedekesDatum,P.UtalasOsszeg AS Összeg";
                    }
                    // The db column is followed by the two columns the row_number ordering uses.
                    vissza = "db,EllatasJogcim,UgyfelNev";
                }
                else if (DropDownListListaTipus.SelectedValue == "3")
                {
                    // Type 3 always joins PugyPenzugy, whatever the checkbox says, and requires a
                    // matching P row. The list therefore has one row per payment row of each
                    // record, with UtalasOsszeg, EsedekesDatum and CimzettSzamlaSzam taken from P.
                    sqlOA = sqlOA + ",EV.EllatasJogcim,F.FelvUgyiratszam,F.FolyositasDatum,F.MegszunesDatuma,F.Apolt_ID,UV.LeanykoriNev AS SzuletesiNev,UV.SzemIgSzam,UV.Adoszam,UV.TajSzam,P.UtalasOsszeg,P.EsedekesDatum,P.CimzettSzamlaSzam,'' AS csop";
                    sqlOB =
                        "SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev,F.FelvUgyiratszam,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID,CONVERT(varchar(10),P.EsedekesDatum,102) AS EsedekesDatum,P.UtalasOsszeg AS Összeg,P.CimzettSzamlaSzam,UV.LeanykoriNev AS SzuletesiNev,UV.Adoszam,UV.TajSzam";
                    sqlOD = sqlOD + " LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID";
                    sqlOE = sqlOE + " AND P.FelvetelID IS NOT NULL";
                    vissza = "db,EllatasJogcim,UgyfelNev";


                }
                else if (DropDownListListaTipus.SelectedValue == "5")
                {
                    if (MyMasterPage.getModulID() == 13)
                    {
                        //iksz lekérdezés indítása kepviseltre hosszú statlória
                        sqlOD =
                            @"{1} FROM EllFelvetel F LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel KV ON F.KepviseloID=KV.UgyfelID LEFT OUTER JOIN SzeUgyfelCim LC ON KV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1 LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN CimTelepules TSzHK ON KV.SzulHely=TSzHK.TelepulesID LEFT OUTER JOIN CimTelepules TSzHU ON UV.SzulHely=TSzHU.TelepulesID";
                        // The row number column here is named rnk, not rank. UgyfelID is derived
                        // from KV.UgyfelID, so it identifies the KV person rather than UV.
                        sqlOA =
                            "SELECT ROW_NUMBER() OVER ( ORDER BY EV.EllatasJogcim,KV.UgyfelNev,UV.UgyfelNev) AS rnk,EV.EllatasJogcim,'' AS csop ,KV.UgyfelNev KepviseloNev,KV.SzulIdo KepvSzulIdo,TSzHK.TelepulesNev KepvSzulHely,KV.AnyjaNeve KepvAnyjaNeve,KV.UgyfelID*100+{0} AS UgyfelID,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Kepvcime,UV.UgyfelNev,UV.SzulIdo,TSzHU.TelepulesNev AS SzulHely,UV.AnyjaNeve,UV.TAJSzam AS UgyfelTAJ,KV.TAJSzam AS KepviseloTAJ,P.UtalasOsszeg,F.FelvUgyiratszam,F.FolyositasDatum,F.MegszunesDatuma";
                        // Requiring KV.UgyfelID and P.FelvetelID keeps only records that have a
                        // KepviseloID match and at least one PugyPenzugy row, one output row per
                        // payment row.
                        sqlOE = sqlOE + " AND KV.UgyfelID IS NOT NULL AND P.FelvetelID IS NOT NULL";
                        // The explicit ASC keywords travel with the column names in vissza.
                        vissza = "db,EllatasJogcim,KepviseloNev ASC,UgyfelNev ASC";
                    }
                    else if (MyMasterPage.getModulID() == 14)
                    {


                        // Module 14 adds EllKozgyogy K on FelvetelID. K.IgazolvanySzama appears as
                        // Field1 and K.EgyeniGyKeret as Gyogyker, while GyErv repeats
                        // F.MegszunesDatuma.
                        sqlOD = sqlOD + " LEFT OUTER JOIN EllKozgyogy K ON F.FelvetelID=K.FelvetelID";

                        sqlOA += String.Format(@",F.FelvetelDatuma,F.FelvUgyiratszam,F.MegszunesDatuma,F.MegszUgyiratszam,UV.TajSzam,F.Megjegyzes,F.FelvetelID,'' AS csop
                               ,F.FolyositasDatum AS Field4,K.IgazolvanySzama AS Field1,K.EgyeniGyKeret Gyogyker,F.MegszunesDatuma GyErv");
                        // The vansel=false select for module 14 shows the same K columns and adds
                        // the Ugyintezo name through a Dolgozo subquery.
                        sqlOB =
                            @"SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,UV.UgyfelNev
                            ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                            ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.TajSzam,UV.AnyjaNeve
                            ,CONVERT(varchar(10),F.FelvetelDatuma,102) AS FelvetelDatuma,F.FelvUgyiratszam
                            ,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma,F.MegszUgyiratszam
                            ,F.FolyositasDatum AS Field4,K.IgazolvanySzama AS Field1,K.EgyeniGyKeret Gyogyker
                            ,CONVERT(varchar(10),F.MegszunesDatuma,102) AS  GyErv
                            ,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS Ugyintezo";

                    }
                }
                else if (DropDownListListaTipus.SelectedValue == "6")
                {
                    // Same shape as the module 13 branch of type 5, but with the roles swapped: KV
                    // is joined on F.UgyfelID and UV on F.KepviseltID, so the record's own client
                    // fills the Kepviselo columns.
                    if (MyMasterPage.getModulID() == 13 || MyMasterPage.getModulID() == 17 || MyMasterPage.getModulID() == 15)
                    {
                        //iksz lekérdezés indítása kepviseltre hosszú statlória
                        sqlOD =
                            @"{1} FROM EllFelvetel F LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel KV ON F.UgyfelID=KV.UgyfelID LEFT OUTER JOIN SzeUgyfelCim LC ON KV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1 LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID LEFT OUTER JOIN SzeUgyfel UV ON F.KepviseltID=UV.UgyfelID LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN CimTelepules TSzHK ON KV.SzulHely=TSzHK.TelepulesID LEFT OUTER JOIN CimTelepules TSzHU ON UV.SzulHely=TSzHU.TelepulesID";
                        sqlOA =
                            "SELECT ROW_NUMBER() OVER ( ORDER BY EV.EllatasJogcim,KV.UgyfelNev,UV.UgyfelNev) AS rnk,EV.EllatasJogcim,'' AS csop ,KV.UgyfelNev KepviseloNev,KV.SzulIdo KepvSzulIdo,TSzHK.TelepulesNev KepvSzulHely,KV.AnyjaNeve KepvAnyjaNeve,KV.UgyfelID*100+{0} AS UgyfelID,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Kepvcime,UV.UgyfelNev,UV.SzulIdo,TSzHU.TelepulesNev AS SzulHely,UV.AnyjaNeve,UV.TAJSzam AS UgyfelTAJ,KV.TAJSzam AS KepviseloTAJ,P.UtalasOsszeg,F.FelvUgyiratszam,F.FolyositasDatum,F.MegszunesDatuma";
                        // List type 6 is excluded from the closing toSelOfs piece, so the
                        // F.Rontott=0 test has to be written here.
                        sqlOE = sqlOE + " AND KV.UgyfelID IS NOT NULL AND P.FelvetelID IS NOT NULL AND F.Rontott=0";
                        vissza = "db,EllatasJogcim,KepviseloNev ASC,UgyfelNev ASC";
                    }
                    else if (MyMasterPage.getModulID() == 14)  // folyósítási statisztika
                    {

                        string sqlOC = "";
                        if (DropDownListApolasiTip.SelectedValue.Equals("1"))
                        {
                            switch (DropDownListApoloKor.SelectedIndex)
                            {
                                case 0:
                                    sqlOC = "";
                                    break;
                                case 1:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <30";
                                    break;
                                case 2:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 31 AND 50 ";
                                    break;
                                case 3:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 51 AND 62 ";
                                    break;
                                case 4:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) >62";
                                    break;
                            }

                        }
                        else
                        {
                            switch (DropDownListApoltKor.SelectedIndex)
                            {
                                case 0:
                                    break;
                                case 1:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <11 ";
                                    break;
                                case 2:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 11 AND 17 ";
                                    break;
                                case 3:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 18 AND 30 ";
                                    break;
                                case 4:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 31 AND 50 ";
                                    break;
                                case 5:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 51 AND 64 ";
                                    break;
                                case 6:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) >64 ";
                                    break;
                            }
                        }

                        // A DropDownListRokoniKapcsolat value other than 0 restricts the derived
                        // table F to that RokoniAgID, inserted as an unquoted number. The value 0
                        // adds no restriction.
                        String sqlOR;
                        if (DropDownListRokoniKapcsolat.SelectedValue != "0")
                        {
                            sqlOR = string.Format(" AND F.RokoniAgID = {0}", DropDownListRokoniKapcsolat.SelectedValue);
                        }
                        else
                        {
                            sqlOR = "";
                        }

                        sqlOC = String.Format(sqlOC, TextAdatDate.Text);

                        // AGEGROUP labels each row by age in whole years, computed as FLOOR(days
                        // since SzulIdo / 365.25). With ApolasiTip 1 the bands split at 31, 50 and
                        // 62, otherwise at 11, 17, 30, 50 and 64, and ELSE catches everyone above
                        // the last band. For example, 11,000 days gives 30.1, floored to 30, which
                        // is the first band for ApolasiTip 1. SzulIdo here is the style-102 text
                        // column of the derived table, and that text sorts in date order. The OVER
                        // clause is pieced together from the ticked grouping checkboxes.
                        sqlOA =
                          "SELECT row_number() OVER" + (GraphicalCheckBoxTelepulesenkent.Checked ? "(ORDER BY RokoniAg,SzulIdo,UgyfelNev)" : "") + (GraphicalCheckBoxRokoniAg.Checked ? "(ORDER BY RokoniAg,UgyfelNev,SzulIdo)" : "") + (GraphicalCheckBoxKoronkent.Checked ? "(ORDER BY SzulIdo,UgyfelNev,SzulIdo)" : "") + "AS rank,F.*" + (DropDownListApolasiTip.SelectedValue.Equals("1")
                            ? String.Format(@",CASE WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <31 THEN '31  éves kor alatt' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 31 AND 50 THEN '31 és 50 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 51 AND 62 THEN '51 és 62 éves kor között' ELSE '62 éves kor felett' END AS AGEGROUP", TextAdatDate.Text)
                            : String.Format(@",CASE WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <11 THEN '11  éves kor alatt' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 11 AND 17 THEN '11 és 17 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 18 AND 30 THEN '18 és 30 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 31 AND 50 THEN '31 és 50 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 51 AND 64 THEN '51 és 64 éves kor között' ELSE '64 éves kor felett' END AS AGEGROUP", TextAdatDate.Text));

                        String sqlOT =
                            String.Format(" WHERE K.ModulID={0} ", MyMasterPage.getModulID().ToString()) +    // folyósítási statisztika
                            (DropDownListApolasiTip.SelectedValue.Equals("1") ? "" : " AND F.Apolt_ID IS NOT NULL ") +
                            String.Format(" AND K.FolyositasDatum<='{0}' AND ISNULL(MegszunesDatuma,'2900.01.01')>='{0}'", TextAdatDate.Text) +
                            sqlOC + " {2}";

                        // The query reads from a DISTINCT derived table aliased F, so the outer
                        // F.* sees only its columns. ApolasiTip 1 joins SzeUgyfel on K.UgyfelID
                        // and adds the marker column Apolo; any other value joins on K.Apolt_ID
                        // and adds Apolt. TEL and KOR appear only when their checkboxes are
                        // ticked. Telepules repeats the same DBParams value on every row, and a
                        // missing RokoniAg name becomes the fixed text. DISTINCT merges rows that
                        // agree in every selected column.
                        sqlOD = @" FROM (SELECT DISTINCT UV.UgyfelNev,'' AS csop, 1 AS darab,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve" +
                                (GraphicalCheckBoxTelepulesenkent.Checked ? ",1 AS TEL" : "") +
                                (GraphicalCheckBoxKoronkent.Checked ? ",1 AS KOR" : "") +
                                (DropDownListApolasiTip.SelectedValue.Equals("1") ? ",1 AS Apolo" : ",1 AS Apolt") +

                                ",RokoniAgID,ISNULL(RA.MEGNEVEZES,'Nincs megadva rokoni ág!') AS RokoniAg ,K.JogcimID,'' AS db , (ISNULL( (SELECT ParamStr From DBParams WHERE ParamName = 'KSHASzolgTelepules'), '' )) AS Telepules FROM EllFelvetel K LEFT OUTER JOIN EllatasJogcimListView EV ON K.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel UV ON UV.UgyfelID=" +
                                (DropDownListApolasiTip.SelectedValue.Equals("1") ? "K.UgyfelID" : "K.Apolt_ID") +
                                " LEFT OUTER JOIN SzeRokoniAg RA ON K.RokoniAgID=RA.ID AND K.Rontott=0 " +

                                @") F WHERE 1=1" + sqlOR;

                        // vissza becomes the grouping order. When both boxes are ticked, the
                        // Koronkent value wins because it is assigned last.
                        if (GraphicalCheckBoxRokoniAg.Checked) vissza = "RokoniAg ,UgyfelNev,SzulIdo";
                        if (GraphicalCheckBoxKoronkent.Checked) vissza = "AGEGROUP, UgyfelNev";

                        // The derived table's own WHERE 1=1 and sqlOR already close sqlOD, so
                        // sqlOE starts empty. Anything appended later continues that outer WHERE.
                        sqlOE = "";


                    }
                }
                else if (DropDownListListaTipus.SelectedValue == "15")
                {
                    if (MyMasterPage.getModulID() == 14)  // juttatási statisztika
                    {
                        string sqlOC = "";
                        // Unlike type 6, here sqlOC is attached to the outer WHERE of the derived
                        // table. It picks an age band by index, from DropDownListGondozoKor when
                        // GyodTip is 1 and from DropDownListGondozottKor otherwise. For example,
                        // 5,000 days / 365.25 = 13.7, floored to 13, matches GondozottKor index 2
                        // (BETWEEN 6 AND 13).
                        if (DropDownListGyodTip.SelectedValue.Equals("1"))
                        {
                            switch (DropDownListGondozoKor.SelectedIndex)
                            {
                                case 0:
                                    sqlOC = "";
                                    break;
                                case 1:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <18";
                                    break;
                                case 2:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 18 AND 29 ";
                                    break;
                                case 3:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 30 AND 44 ";
                                    break;
                                case 4:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 45 AND 62 ";
                                    break;
                                case 5:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) >62";
                                    break;
                            }

                        }
                        else
                        {
                            // Index 0, or any index without a case, leaves sqlOC empty, so no age
                            // condition is added.
                            switch (DropDownListGondozottKor.SelectedIndex)
                            {
                                case 0:
                                    break;
                                case 1:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <6 ";
                                    break;
                                case 2:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 6 AND 13 ";
                                    break;
                                case 3:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 14 AND 17 ";
                                    break;
                                case 4:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 18 AND 39 ";
                                    break;
                                case 5:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 40 AND 62 ";
                                    break;
                                case 6:
                                    sqlOC = " AND (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) >62 ";
                                    break;
                            }
                        }

                        // In the UNION variant the derived columns take their names from the first
                        // SELECT. RokoniAg1ID therefore also holds the RokoniAg2ID and RokoniAg3ID
                        // values of the second and third parts, and this filter tests all three.
                        String sqlOR;
                        if (DropDownListGyodRokoniKapcsolat.SelectedValue != "0")
                        {
                            sqlOR = string.Format(" AND F.RokoniAg1ID = {0}", DropDownListGyodRokoniKapcsolat.SelectedValue);
                        }
                        else
                        {
                            sqlOR = "";
                        }

                        sqlOC = String.Format(sqlOC, TextGyodAdatDate.Text);

                        // Unlike type 6, the OVER clause is fixed to RokoniAg, SzulIdo, UgyfelNev.
                        // The AGEGROUP bands use the same split points as the sqlOC switches
                        // above, with ELSE above 62.
                        sqlOA =
                          "SELECT row_number() OVER (ORDER BY RokoniAg,SzulIdo,UgyfelNev) AS rank,F.*" + (DropDownListGyodTip.SelectedValue.Equals("1")
                            ? String.Format(@",CASE WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <18 THEN '18  éves kor alatt' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 18 AND 29 THEN '18 és 29 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 30 AND 44 THEN '30 és 44 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 45 AND 62 THEN '45 és 62 éves kor között' ELSE '62 éves kor felett' END AS AGEGROUP", TextGyodAdatDate.Text)
                            : String.Format(@",CASE WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) <6 THEN '6  éves kor alatt' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 6 AND 13 THEN '6 és 13 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 14 AND 17 THEN '14 és 17 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 18 AND 39 THEN '18 és 39 éves kor között' WHEN (FLOOR(DATEDIFF(DAY, SzulIdo, GETDATE()) / 365.25)) BETWEEN 40 AND 62 THEN '40 és 62 éves kor között' ELSE '62 éves kor felett' END AS AGEGROUP", TextGyodAdatDate.Text));

                        String sqlOT =
                            String.Format(" WHERE K.ModulID={0} ", MyMasterPage.getModulID().ToString()) +    // folyósítási statisztika
                            (DropDownListGyodTip.SelectedValue.Equals("1") ? "" : " AND F.Gondoz1ID IS NOT NULL ") +
                            String.Format(" AND K.FolyositasDatum<='{0}' AND ISNULL(MegszunesDatuma,'2900.01.01')>='{0}'", TextGyodAdatDate.Text) +
                            sqlOC + " {2}";

                        // GyodTip 1 lists the record's own client through K.UgyfelID paired with
                        // RokoniAg1ID. Inside this branch the repeated GyodTip tests always
                        // produce the Gondozo marker column.
                        if (DropDownListGyodTip.SelectedValue.Equals("1"))
                        {

                            sqlOD =
                                @" FROM (SELECT DISTINCT UV.UgyfelNev,'' AS csop, 1 AS darab,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve" +
                                (GraphicalCheckBoxTelepulesenkentGyod.Checked ? ",1 AS TEL" : "") +
                                (GraphicalCheckBoxKoronkentGyod.Checked ? ",1 AS KOR" : "") +
                                (DropDownListGyodTip.SelectedValue.Equals("1") ? ",1 AS Gondozo" : ",1 AS Gondozott") +
                                @",RokoniAg1ID,ISNULL(RA.MEGNEVEZES,'Nincs megadva rokoni ág!') AS RokoniAg ,K.JogcimID,'' AS db , (ISNULL( (SELECT ParamStr From DBParams WHERE ParamName = 'KSHASzolgTelepules'), '' )) AS Telepules FROM EllFelvetel K LEFT OUTER JOIN EllatasJogcimListView EV ON K.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel UV ON UV.UgyfelID=K.UgyfelID LEFT OUTER JOIN SzeRokoniAg RA ON K.RokoniAg1ID=RA.ID AND K.Rontott=0 " +
                                @") F WHERE 1=1" + sqlOR + sqlOC;
                        }
                        else
                        {
                            // Otherwise the derived table is a UNION of three SELECTs, one each
                            // for Gondoz1ID, Gondoz2ID and Gondoz3ID, each paired with its own
                            // RokoniAg1ID, RokoniAg2ID or RokoniAg3ID. UNION drops rows repeated
                            // across the parts. The outer UgyfelNev is not null removes parts
                            // whose join found no person, so a record with only Gondoz1ID set
                            // contributes one row, not three.
                            sqlOD =
                                @" FROM ( SELECT DISTINCT UV.UgyfelNev,'' AS csop, 1 AS darab,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve" +
                                (GraphicalCheckBoxTelepulesenkentGyod.Checked ? ",1 AS TEL" : "") +
                                (GraphicalCheckBoxKoronkentGyod.Checked ? ",1 AS KOR" : "") +
                                (DropDownListGyodTip.SelectedValue.Equals("1") ? ",1 AS Gondozo" : ",1 AS Gondozott") +
                                @",RokoniAg1ID,ISNULL(RA.MEGNEVEZES,'Nincs megadva rokoni ág!') AS RokoniAg ,K.JogcimID,'' AS db , (ISNULL( (SELECT ParamStr From DBParams WHERE ParamName = 'KSHASzolgTelepules'), '' )) AS Telepules FROM EllFelvetel K LEFT OUTER JOIN EllatasJogcimListView EV ON K.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel UV ON UV.UgyfelID=K.Gondoz1ID LEFT OUTER JOIN SzeRokoniAg RA ON K.RokoniAg1ID=RA.ID AND K.Rontott=0 UNION SELECT DISTINCT UV.UgyfelNev,'' AS csop, 1 AS darab,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve" +
                                (GraphicalCheckBoxTelepulesenkentGyod.Checked ? ",1 AS TEL" : "") +
                                (GraphicalCheckBoxKoronkentGyod.Checked ? ",1 AS KOR" : "") +
                                (DropDownListGyodTip.SelectedValue.Equals("1") ? ",1 AS Gondozo" : ",1 AS Gondozott") +
                                @",RokoniAg2ID,ISNULL(RA.MEGNEVEZES,'Nincs megadva rokoni ág!') AS RokoniAg ,K.JogcimID,'' AS db , (ISNULL( (SELECT ParamStr From DBParams WHERE ParamName = 'KSHASzolgTelepules'), '' )) AS Telepules FROM EllFelvetel K LEFT OUTER JOIN EllatasJogcimListView EV ON K.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel UV ON UV.UgyfelID=K.Gondoz2ID AND K.Gondoz2ID IS NOT NULL LEFT OUTER JOIN SzeRokoniAg RA ON K.RokoniAg2ID=RA.ID AND K.Rontott=0 UNION SELECT DISTINCT UV.UgyfelNev,'' AS csop, 1 AS darab,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve" +
                                (GraphicalCheckBoxTelepulesenkentGyod.Checked ? ",1 AS TEL" : "") +
                                (GraphicalCheckBoxKoronkentGyod.Checked ? ",1 AS KOR" : "") +
                                (DropDownListGyodTip.SelectedValue.Equals("1") ? ",1 AS Gondozo" : ",1 AS Gondozott") +
                                @",RokoniAg3ID,ISNULL(RA.MEGNEVEZES,'Nincs megadva rokoni ág!') AS RokoniAg ,K.JogcimID,'' AS db , (ISNULL( (SELECT ParamStr From DBParams WHERE ParamName = 'KSHASzolgTelepules'), '' )) AS Telepules FROM EllFelvetel K LEFT OUTER JOIN EllatasJogcimListView EV ON K.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel UV ON UV.UgyfelID=K.Gondoz3ID AND K.Gondoz3ID IS NOT NULL LEFT OUTER JOIN SzeRokoniAg RA ON K.RokoniAg3ID=RA.ID AND K.Rontott=0) F WHERE 1=1 AND UgyfelNev is not  null " + sqlOR + sqlOC;
                        }
                        if (!GraphicalCheckBoxTelepulesenkentGyod.Checked)
                        {
                            // Telepulesenkent is false inside this branch, so the expression
                            // reduces to an optional AGEGROUP, then RokoniAg,db, then SzulIdo only
                            // without Koronkent, then UgyfelNev. Ticked Koronkent gives
                            // AGEGROUP,RokoniAg,db,UgyfelNev; unticked gives
                            // RokoniAg,db,SzulIdo,UgyfelNev. With Telepulesenkent ticked, vissza
                            // keeps its default db.
                            vissza = (GraphicalCheckBoxTelepulesenkentGyod.Checked ? "db," : "") + (GraphicalCheckBoxKoronkentGyod.Checked ? "AGEGROUP," : "") + "RokoniAg" + (GraphicalCheckBoxTelepulesenkentGyod.Checked ? "" : ",db") + (GraphicalCheckBoxKoronkentGyod.Checked ? "" : ",SzulIdo") + ",UgyfelNev";
                        }
                        // Cleared for the same reason as in type 6: the WHERE already sits at the
                        // end of sqlOD.
                        sqlOE = "";
                    }
                }
                else if (DropDownListListaTipus.SelectedValue == "8")
                {
                    // Hatralek is UtalasOsszeg minus the sum of the PugyPenzugyBontas OSSZEG rows
                    // with Fizetve='F' for the same PugyID, and ISNULL turns "no such rows" into
                    // 0. For example, 10,000 with rows of 3,000 and 2,000 marked F gives 5,000.
                    // UgyfelID here is derived from P.PugyID, and EsedekesDatum comes from
                    // dbo.getHatarido on the jogcim and the due date.
                    sqlOA =
                        "SELECT row_number() over (order by EV.EllatasJogcim,UV.UgyfelNev) AS rank,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,F.FelvUgyiratszam,P.PugyID*100+{0} AS UgyfelID,EV.EllatasJogcim,P.UtalasOsszeg,CONVERT(varchar(10),dbo.getHatarido(EV.JogcimID,P.EsedekesDatum),102) AS EsedekesDatum,'' AS csop,CONVERT(varchar(10),P.UtalasDatum,102) AS UtalasDatum,ISNULL( (SELECT SUM(OSSZEG) FROM PugyPenzugyBontas B where B.Fizetve='F' AND B.PugyID=P.PugyID),0) AS Fizetve,P.UtalasOsszeg-ISNULL( (SELECT SUM(OSSZEG) FROM PugyPenzugyBontas B where B.Fizetve='F' AND B.PugyID=P.PugyID),0) AS Hatralek";
                    // The vansel=false select shows P.EsedekesDatum unchanged and takes
                    // UtalasDatum as the latest UtalasDatum among that PugyID's PugyPenzugyBontas
                    // rows.
                    sqlOB =
                        "SELECT {1} row_number() over (order by EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,F.FelvUgyiratszam,P.PugyID*100+{0} AS UgyfelID,CONVERT(varchar(10),P.EsedekesDatum,102) AS EsedekesDatum,P.UtalasOsszeg AS Összeg,CONVERT(varchar(10),(SELECT MAX(UtalasDatum) FROM PugyPenzugyBontas WHERE PugyID=P.PugyID ),102) AS UtalasDatum,ISNULL( (SELECT SUM(OSSZEG) FROM PugyPenzugyBontas B where B.Fizetve='F' AND B.PugyID=P.PugyID),0) AS Fizetve,P.UtalasOsszeg-ISNULL( (SELECT SUM(OSSZEG) FROM PugyPenzugyBontas B where B.Fizetve='F' AND B.PugyID=P.PugyID),0) AS Hatralek,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma,P.CimzettSzamlaSzam,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.LeanykoriNev AS SzuletesiNev,TSzHK.TelepulesNev AS PartSzulHely,UV.AnyjaNeve";
                    vissza = "db,EllatasJogcim,UgyfelNev,SzulIdo";
                    // Type 8 overwrites the module WHERE, so no ModulID test applies. Rows need a
                    // matched client and a PugyPenzugy row.
                    sqlOE = " WHERE UV.UgyfelID IS NOT NULL AND P.FelvetelID IS NOT NULL ";
                    sqlOD = "{1} FROM EllFelvetel F LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1 LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN CimTelepules TSzHK ON UV.SzulHely=TSzHK.TelepulesID";
                }
                else if (DropDownListListaTipus.SelectedValue == "4")
                {
                    vissza = "db,EllatasJogcim,UgyfelNev";
                    // Type 4 reads a different source per module. Module 17 starts from
                    // EllFelvetel joined to GyHivKerelemMain K; every other module starts from
                    // EllKerelem F. The PanelKerelem filters further down branch on the same
                    // module test, so their K and F columns match this choice.
                    if (!(MyMasterPage.getModulID() == 17))
                    {
                        // Osszeg is rounded and then converted to INT, e.g. 1234.6 becomes 1235.
                        sqlOA =
                       sqlOA + ",EV.EllatasJogcim," + "CONVERT(varchar(10),F.BeadasDatuma,102) BeadasDatuma,F.Ugyiratszam, CONVERT(INT,ROUND(F.Osszeg,0)) Osszeg" + ",'' AS csop";
                        sqlOD =
                            "{1} " +
                            "FROM EllKerelem F " +
                            " LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID " +
                            " LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID" +
                            " LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1 " +
                            " LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID " +
                            " LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID" +
                            " LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID";
                        sqlOB =
                       "SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev" +
                       @"
                        ,F.Ugyiratszam,CONVERT(varchar(10),F.BeadasDatuma,102) AS BeadasDatuma
                        ,F.Osszeg,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve
                        ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                        ,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS Ugyintezo";
                    }
                    else
                    {

                        // For module 17, K.IktatasDatum and K.IktatoSzam are shown under the
                        // BeadasDatuma and Ugyiratszam names that the other modules use.
                        // K.ElutasitasDatum is added as well.
                        sqlOA =
                       sqlOA + ",EV.EllatasJogcim," + "CONVERT(varchar(10),K.IktatasDatum,102) BeadasDatuma,K.IktatoSzam AS Ugyiratszam" +
                       "," + "CONVERT(varchar(10),K.ElutasitasDatum,102) ElutasitasDatum" + ",'' AS csop";
                        sqlOB =
                       "SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev" +
                       @"
                            ,K.IktatoSzam,CONVERT(varchar(10),K.IktatasDatum,102) AS IktatasDatum,K.ElutIktatoSzam
                            ,CONVERT(varchar(10),K.ElutasitasDatum,102) AS ElutasitasDatum,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo
                            ,UV.AnyjaNeve,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                            ,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS Ugyintezo";
                        sqlOD =
                            "{1} " +
                           " FROM EllFelvetel F" +
                           " LEFT OUTER JOIN GyHivKerelemMain K ON F.GyHivKerelemID=K.ID" +
                           " LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID" +
                           " LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID" +
                           " LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1" +
                           " LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID" +
                           " LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID" +
                           " LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID";
                    }
                }
                else if (DropDownListListaTipus.SelectedValue == "10")  // pénzüsgyi folyósítások,VisszaErkezo
                {
                    // a WHERE felépítésében foglalkozunk a szűrőkkel
                    sqlOA =
                        "SELECT row_number() over (ORDER BY JovairasDatuma,CimzettNev) AS rank,V.*, O.Megnevezes AS OKA, I.Megnevezes AS INT, EllForma AS ELF,PugyUtalasTipus,VisszaErkezoID*100+{0} AS UgyfelID ";
                    // Type 10 reads PugyVisszaErkezo V with lookup joins. Alias U and the columns
                    // JovairasDatuma, CimzettNev, Ugyfel and VisszaErkezesIntezkedeseID are what
                    // the PanelSikertelenFiz filters below refer to. The module WHERE on F stays
                    // in place.
                    sqlOD =
                        @"{1} FROM PugyVisszaErkezo V LEFT OUTER JOIN PugyVisszaErkezesOka O ON V.VisszaErkezesOkaID=O.ID LEFT OUTER JOIN PugyVisszaErkezesIntezkedese I ON V.VisszaErkezesIntezkedeseID=I.ID LEFT OUTER JOIN EllForma ON EllForma.EllFormaID=V.EllFormaID LEFT OUTER JOIN PugyUtalasTipus U ON U.PugyUtalasTipusID=V.UtalasTipusID LEFT OUTER JOIN Ellfelvetel F ON F.FelvetelID=V.FelvetelID";

                    // This select ends with +0 where the others carry the {0} marker, so its
                    // UgyfelID is simply VisszaErkezoID*100.
                    sqlOB =
                            "SELECT {1} CONVERT(varchar(12),V.EsedekesDatum,102) AS EsedekesDatum,CONVERT(varchar(12),V.UtalasDatum,102) AS UtalasDatum,ROUND(ISNULL(V.UtalasOsszeg,0),0) AS UtalasOsszeg,CONVERT(varchar(12),V.JovairasDatuma,102) AS JovairasDatuma,O.Megnevezes AS OKA,V.FelvUgyiratszam, EllForma AS ELF,V.CimzettNev,V.CimzettSzamlaszam,V.CimzettUtalasCim,PugyUtalasTipus,V.TranzakcioID,V.JovairasBankiKivonat,V.Ugyfel, I.Megnevezes AS INT,V.UjraFolyDatum,V.UjraFolyBankiKivonat,ROUND(ISNULL(V.UjraFolyOsszeg,0),0) AS UjraFolyOsszeg,V.VisszaErkezoID*100+0 AS UgyfelID ";
                }
                else if (DropDownListListaTipus.SelectedValue == "11")  // pénzüsgyi tranzakciók
                {
                    // The leading TranzakcioID groups the rows by transaction.
                    vissza = "db,TranzakcioID,EllatasJogcim,UgyfelNev,SzulIdo";
                    // Type 11 is built on PugyPenzugyBontas B. SZV is the recipient client from
                    // B.CimzettUgyfelID, and UV is the record's client. CimzettNev takes the
                    // SzeUgyfel name when CimzettUgyfelID is set and the JogiSzemely name
                    // otherwise. UgyfelID is derived from B.PugyBontasID.
                    sqlOA =
                        "SELECT row_number() over (order by B.TranzakcioID,EV.EllatasJogcim,SZV.UgyfelNev) AS rank,B.TranzakcioID,EV.EllatasJogcim,(CASE WHEN B.CimzettUgyfelID IS NOT NULL  THEN (SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) ELSE (SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)END) AS CimzettNev,B.PugyBontasID*100+{0} AS UgyfelID,CONVERT(varchar(10),SZV.SzulIdo,102) AS SzulIdo ,CONVERT(varchar(10),B.UtalasDatum,102) AS UtalasDatum,B.Osszeg,CONVERT(varchar(10),B.EsedekesDatum,102) AS EsedekesDatum,F.FelvUgyiratszam, UV.UgyfelNev";
                    sqlOB =
                        "SELECT {1} row_number() over (order by B.TranzakcioID,EV.EllatasJogcim,SZV.UgyfelNev) AS rank,B.TranzakcioID,EV.EllatasJogcim,(CASE WHEN B.CimzettUgyfelID IS NOT NULL  THEN (SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) ELSE (SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)END) AS CimzettNev,B.PugyBontasID*100+{0} AS UgyfelID,CONVERT(varchar(10),SZV.SzulIdo,102) AS SzulIdo ,CONVERT(varchar(10),B.UtalasDatum,102) AS UtalasDatum,CONVERT(int,ROUND( B.Osszeg,0)) AS Osszeg,CONVERT(varchar(10),B.EsedekesDatum,102) AS EsedekesDatum,F.FelvUgyiratszam, UV.UgyfelNev";
                    // Replaces the module WHERE: only rows with a TranzakcioID remain, and no
                    // ModulID test applies.
                    sqlOE = " WHERE B.[TranzakcioID] IS NOT NULL ";
                    sqlOD =
                        "{1} FROM PugyPenzugyBontas B LEFT OUTER JOIN PugyPenzugy P ON B.PugyID=P.PugyID LEFT OUTER JOIN EllFelvetel F on F.FelvetelID=P.FelvetelID LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID LEFT OUTER JOIN SzeUgyfel SZV ON SZV.UgyfelID=B.CimzettUgyfelID LEFT OUTER JOIN SzeUgyfel UV ON UV.UgyfelID=F.UgyfelID";
                }
                else if (DropDownListListaTipus.SelectedValue == "12")  // Felülvizsgálati feladatok,EllFelulvizsgalat
                {
                    // Type 12 produces one row per EllFelulvizsgalat row of a record, ordered by
                    // jogcim, name and P.DATUM. DONTES_Datuma shows TovabbDatum for 'T',
                    // MegszDatum for 'M', and NULL for any other code.
                    sqlOA =
                        @"
                        SELECT row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev,P.DATUM) AS rank,EV.EllatasJogcim,UV.UgyfelNev,F.FelvUgyiratszam
                            ,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma
                            ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo
                            ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim
                            ,CONVERT(varchar(10),F.KovFelulVizsg,102) AS KovFelulVizsg
                            ,Ugyiratszam, CASE DONTES_TIPUSA WHEN 'T' THEN 'Továbbfolyósító' WHEN 'M' THEN 'Megszüntető' END AS DONTES_TIPUSA
                            ,MO.MegszuntetesOka
                            ,CONVERT(varchar(10),P.Datum,102) AS Datum
                            ,CASE DONTES_TIPUSA WHEN 'T' THEN CONVERT(varchar(10),P.TovabbDatum,102) WHEN 'M' THEN CONVERT(varchar(10),P.MegszDatum,102) END AS DONTES_Datuma";
                    // UGYLETTIPUS codes are mapped to fixed texts and unknown codes give NULL. The
                    // three Dolgozo subqueries resolve the record's Ugyintezo and P's two worker
                    // ids to names.
                    sqlOB =
                        @"
                        SELECT {1} EV.EllatasJogcim,UV.UgyfelNev,F.FelvUgyiratszam
                            ,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma
                            ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo
                            ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                            ,CONVERT(varchar(10),F.KovFelulVizsg,102) AS KovFelulVizsg
                            ,(SELECT DolgozoNev FROM Dolgozo DOFF WHERE F.UgyintezoID=DOFF.DolgozoID) AS Ugyintezo
                            ,CONVERT(varchar(10),P.Datum,102) AS Datum
                            , CASE UGYLETTIPUS WHEN 'PTLFELH' THEN 'Hivatalból induló' WHEN 'PTLFELU' THEN 'Ügyfél által indított'  WHEN 'PTLFELE' THEN 'Egyéb szerv által indított' END AS UGYLETTIPUS
                            ,Ugyiratszam
                            ,CONVERT(varchar(10),P.HatKelte,102) AS HatKelte
                            ,CONVERT(varchar(10),P.HatJogero,102) AS HatJogero
                            , CASE DONTES_TIPUSA WHEN 'T' THEN 'Továbbfolyósító' WHEN 'M' THEN 'Megszüntető' END AS DONTES_TIPUSA
                            ,CONVERT(varchar(10),P.TovabbDatum,102) AS TovabbDatum
                            ,CONVERT(varchar(10),P.MegszDatum,102) AS MegszDatum
                            ,MO.MegszuntetesOka                            

                            ,ElbirAzon
                            ,EgyFoJov
                            ,(SELECT DolgozoNev FROM Dolgozo DOFF WHERE P.VegezteDolgozoID=DOFF.DolgozoID) AS VegezteDolgozo
                            ,(SELECT DolgozoNev FROM Dolgozo DOFF WHERE P.EllenorDolgozoID=DOFF.DolgozoID) AS EllenorDolgozo";
                    // Appended to the base EllFelvetel FROM part. P here is EllFelulvizsgalat, the
                    // alias that the PanelFelulvizsg filters on P.Datum, P.VegezteDolgozoID and
                    // P.EllenorDolgozoID rely on.
                    sqlOD = sqlOD + @" LEFT OUTER JOIN EllFelulvizsgalat P ON F.FelvetelID=P.FelvetelID
                               LEFT OUTER JOIN EllMegszuntetesOka MO ON P.MegszOkaID=MO.MegszOkaID";
                }
                else if (DropDownListListaTipus.SelectedValue == "13")  // Szünetelések lekérdezése
                {
                    // totalsor is false for this list, as for the name-only list.
                    totalsor = false;
                    // The three Szun columns each read the EllSzunet row with the latest Kezdete
                    // for the record.
                    sqlOA = @"SELECT row_number() OVER (ORDER BY  EV.EllatasJogcim, UV.UgyfelNev) AS rank, EV.EllatasJogcim,UV.UgyfelNev,F.FelvUgyiratszam,CONVERT(varchar(10), F.FolyositasDatum, 102) AS FolyositasDatum, CONVERT(varchar(10), F.MegszunesDatuma, 102) AS MegszunesDatuma, CONVERT(varchar(10), F.JogosultsagVege, 102) AS JogosultsagVege, CONVERT(varchar(10), UV.SzulIdo, 102) AS SzulIdo, UV.AnyjaNeve,TLC.IrSzam + ' ' + TLC.TelepulesNev + ', ' + ULC.UtcaNev + ' ' + LC.Hazszam AS Cim, UV.UgyfelID * 100 +{0} AS UgyfelID, CONVERT(varchar(10), F.KovFelulVizsg, 102) AS KovFelulVizsg,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = F.UgyintezoID) AS Ugyintezo,(SELECT TOP 1 CONVERT(varchar(10), Kezdete, 102) FROM EllSzunet WHERE FelvetelID = F.FelvetelID ORDER BY Kezdete DESC) AS SzunKezd,(SELECT TOP 1 CONVERT(varchar(10), VarhatoVege, 102) FROM EllSzunet WHERE FelvetelID = F.FelvetelID ORDER BY Kezdete DESC) AS SzunVarhato,(SELECT TOP 1 CONVERT(varchar(10), Vege, 102) FROM EllSzunet WHERE FelvetelID = F.FelvetelID ORDER BY Kezdete DESC) AS SzunVeg";
                    // The joins to EllSzunet V, PugyLevonas PL and LevonasJogcim LJ are plain LEFT
                    // JOINs, so a record appears once per combination of its EllSzunet and
                    // PugyLevonas rows. V supplies the Kezdete and Vege that the PanelSzunetelesek
                    // WHERE tests.
                    sqlOD =
                        @"{1} FROM EllFelvetel F
                        LEFT OUTER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID
                        LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID
                        LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1
                        LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID
                        LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID
                        LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID
                        LEFT OUTER JOIN EllForma EF ON F.EllFormaID = EF.EllFormaID
                        LEFT OUTER JOIN EllSzunet V ON F.FelvetelID=V.FelvetelID
                        LEFT OUTER JOIN PugyLevonas PL ON F.FelvetelID=Pl.FelvetelID
                        LEFT OUTER JOIN LevonasJogcim LJ on PL.LevonasJogcimID=LJ.LevonasJogcimID";
                    sqlOB =
                       @"SELECT {1} row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev
                        ,F.FelvUgyiratszam,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum
                        ,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma
                        ,CONVERT(varchar(10),F.JogosultsagVege,102) AS JogosultsagVege
                        ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo,UV.AnyjaNeve
                        ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                        ,CONVERT(varchar(10),F.KovFelulVizsg,102) AS KovFelulVizsg,(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS Ugyintezo
                        ,(SELECT TOP 1 CONVERT(varchar(10),Kezdete,102) FROM EllSzunet WHERE FelvetelID=F.FelvetelID ORDER BY Kezdete DESC) AS SzunKezd
                        ,(SELECT TOP 1 CONVERT(varchar(10),VarhatoVege,102) FROM EllSzunet WHERE FelvetelID=F.FelvetelID ORDER BY Kezdete DESC) AS SzunVarhato
                        ,(SELECT TOP 1 CONVERT(varchar(10),Vege,102) FROM EllSzunet WHERE FelvetelID=F.FelvetelID ORDER BY Kezdete DESC) AS SzunVeg
                        ";
                }
                else if (DropDownListListaTipus.SelectedValue == "14")  // levonások
                {
                    // CElszemely is the client's UgyfelNev followed by the formatted birth date in
                    // parentheses when CelUgyfelID is set, and the JogiSzemely name otherwise. An
                    // empty LevonasKezdete or LevonasVege shows as empty text.
                    sqlOA =
                        @"
                        SELECT row_number() over (ORDER BY EV.EllatasJogcim,UV.UgyfelNev) AS rank,EV.EllatasJogcim,UV.UgyfelNev,F.FelvUgyiratszam
                            ,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma
                            ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo
                            ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim
                            
                            ,ISNULL(convert(VARCHAR(10),LevonasKezdete,102),'') AS LevonasKezdete
                            ,ISNULL(convert(VARCHAR(10),LevonasVege,102),'') AS LevonasVege
                            ,T.LevonasJogcim 
                            ,PL.Szazalek,PL.Osszeg
                            ,CASE WHEN CelUgyfelID IS NOT NULL 
	                            THEN (SELECT UgyfelNev+' ('+ISNULL(convert(VARCHAR(10),Szulido,102),'')+')' 
    	                              FROM SzeUgyfel WHERE ISNULL(UgyfelID,-9999)=CelUgyfelID)
                                ELSE (SELECT Nev FROM JogiSzemely WHERE isnull(JogiSzemelyID,-9999)=PL.CelJogiSzemelyID) 
                                END AS CElszemely";

                    // Szazalek is passed through float into text and Osszeg is rounded. Neither of
                    // these two expressions has a column alias.
                    sqlOB =
                        @"
                        SELECT {1} EV.EllatasJogcim,UV.UgyfelNev,F.FelvUgyiratszam
                            ,CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma
                            ,CONVERT(varchar(10),UV.SzulIdo,102) AS SzulIdo
                            ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim,UV.UgyfelID*100+{0} AS UgyfelID
                            ,(SELECT DolgozoNev FROM Dolgozo DOFF WHERE F.UgyintezoID=DOFF.DolgozoID) AS Ugyintezo
                            
                            ,ISNULL(convert(VARCHAR(10),LevonasKezdete,102),'') AS LevonasKezdete
                            ,ISNULL(convert(VARCHAR(10),LevonasVege,102),'') AS LevonasVege
                            ,T.LevonasJogcim 
                            ,CONVERT(varchar(10),convert( float,PL.Szazalek)),ROUND(PL.Osszeg,0)
                            ,CASE WHEN CelUgyfelID IS NOT NULL 
	                            THEN (SELECT UgyfelNev+' ('+ISNULL(convert(VARCHAR(10),Szulido,102),'')+')' 
    	                              FROM SzeUgyfel WHERE ISNULL(UgyfelID,-9999)=CelUgyfelID)
                                ELSE (SELECT Nev FROM JogiSzemely WHERE isnull(JogiSzemelyID,-9999)=PL.CelJogiSzemelyID) 
                                END AS CElszemely";

                    // T is the alias that the PanelLevonasok name filter uses, and PL is the alias
                    // its LevonasID test uses.
                    sqlOD = sqlOD + @" LEFT OUTER JOIN PugyLevonas PL ON F.FelvetelID=Pl.FelvetelID
                               LEFT OUTER JOIN LevonasJogcim T on PL.LevonasJogcimID=T.LevonasJogcimID";
                }

                // Type 16 is checked after the chain, so it keeps the sqlOE begun by the module
                // test and builds its own select and FROM. ellatasOrNevsor is asked about
                // PanelApoltSzemely and PanelApoloSzemely. Only the first true gives UA-centred
                // columns, only the second gives UV-centred columns, and any other combination
                // gives the paired layout with both persons. sqlOB receives the same text, so both
                // vansel paths use one select list.
                if (DropDownListListaTipus.SelectedValue == "16")
                {
                    // Apoló vagy ápolt kilistázása kizárólag
                    if (ellatasOrNevsor(PanelApoltSzemely) && !ellatasOrNevsor(PanelApoloSzemely))
                    {
                        sqlOB = sqlOA = @"SELECT ROW_NUMBER() OVER(ORDER BY EV.EllatasJogcim, UA.UgyfelNev) AS rnk, EV.EllatasJogcim,UA.UgyfelNev,CONVERT(varchar(10),UA.SzulIdo,102) SzulIdo,REPLACE(REPLACE(ISNULL(UA.TAJSzam,''),'-',''),' ','') AS TajSzam,ISNULL((UATLC.IrSzam + ' ' + UATLC.TelepulesNev + ', ' + UAULC.KozteruletNev + ' ' + UAKLC.Megnevezes + ' ' + UALC.Hazszam),'') as Cim,F.FelvUgyiratszam, CONVERT(varchar(10),F.FelvetelDatuma,102) FelvetelDatuma,CONVERT(varchar(10),F.FolyositasDatum,102) FolyositasDatum,ISNULL(CONVERT(varchar(10),ISNULL(F.Megsz_HatKelte,F.MegszunesDatuma),102),'') MegszunesDatuma,CONVERT(int,ISNULL(elo.PenzOsszeg,0)) as UtalasOsszeg, UV.UgyfelNev";
                    } else if (ellatasOrNevsor(PanelApoloSzemely) && !ellatasOrNevsor(PanelApoltSzemely))
                    {
                        sqlOB = sqlOA = @"SELECT ROW_NUMBER() OVER(ORDER BY EV.EllatasJogcim, UV.UgyfelNev) AS rnk, EV.EllatasJogcim,UV.UgyfelNev,CONVERT(varchar(10),UV.SzulIdo,102) SzulIdo,REPLACE(REPLACE(ISNULL(UV.TAJSzam,''),'-',''),' ','') as TajSzam,ISNULL((TLC.IrSzam + ' ' + TLC.TelepulesNev + ', ' + ULC.KozteruletNev + ' ' + KLC.Megnevezes + ' ' + LC.Hazszam),'') as Cim,F.FelvUgyiratszam, CONVERT(varchar(10),F.FelvetelDatuma,102) FelvetelDatuma,CONVERT(varchar(10),F.FolyositasDatum,102) FolyositasDatum,ISNULL(CONVERT(varchar(10),ISNULL(F.Megsz_HatKelte,F.MegszunesDatuma),102),'') MegszunesDatuma,CONVERT(int,ISNULL(elo.PenzOsszeg,0)) as UtalasOsszeg, UA.UgyfelNev";
                    } else
                    {
                        sqlOB = sqlOA = @"SELECT ROW_NUMBER() OVER(ORDER BY EV.EllatasJogcim, UV.UgyfelNev, UA.UgyfelNev) AS rnk, EV.EllatasJogcim,UV.UgyfelNev toNev,CONVERT(varchar(10),UV.SzulIdo,102) ApoloSzulIdo,REPLACE(REPLACE(ISNULL(UV.TAJSzam,''),'-',''),' ','') as ApoloTAJ,ISNULL((TLC.IrSzam + ' ' + TLC.TelepulesNev + ', ' + ULC.KozteruletNev + ' ' + KLC.Megnevezes + ' ' + LC.Hazszam),'') as ApoloCime,UA.UgyfelNev,CONVERT(varchar(10),UA.SzulIdo,102) SzulIdo,REPLACE(REPLACE(ISNULL(UA.TAJSzam,''),'-',''),' ','') AS UgyfelTAJ,ISNULL((UATLC.IrSzam + ' ' + UATLC.TelepulesNev + ', ' + UAULC.KozteruletNev + ' ' + UAKLC.Megnevezes + ' ' + UALC.Hazszam),'') as ApoltCime,F.FelvUgyiratszam, CONVERT(varchar(10),F.FelvetelDatuma,102) FelvetelDatuma,CONVERT(varchar(10),F.FolyositasDatum,102) FolyositasDatum,ISNULL(CONVERT(varchar(10),ISNULL(F.Megsz_HatKelte,F.MegszunesDatuma),102),'') MegszunesDatuma,CONVERT(int,ISNULL(elo.PenzOsszeg,0)) as UtalasOsszeg";
                    }

                    // The INNER JOINs list only records where both F.UgyfelID and F.Apolt_ID match
                    // a SzeUgyfel row. Addresses come from the row flagged Elsodleges = 1. P is
                    // limited to the record's highest PugyID, and elo to its highest EloirasID
                    // whose EloirasDatum is not after the dateCheckerForSQL value, inserted as-is
                    // in place of {0}. Without such an elo row, UtalasOsszeg shows 0.
                    sqlOD = String.Format(@" FROM EllFelvetel F
                        INNER JOIN EllatasJogcimListView EV ON F.JogcimID=EV.JogcimID
                        INNER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID
                        INNER JOIN SzeUgyfel UA ON F.Apolt_ID=UA.UgyfelID
                        LEFT OUTER JOIN CimTelepules apoloszulhely ON UV.SzulHely = apoloszulhely.TelepulesID
                        LEFT OUTER JOIN CimTelepules apoltszulhely ON UA.SzulHely = apoltszulhely.TelepulesID
                        LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.Elsodleges = 1
                        LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID
                        LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID
                        LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID
                        LEFT OUTER JOIN SzeUgyfelCim UALC ON UA.UgyfelID=UALC.UgyfelID AND UALC.Elsodleges = 1
                        LEFT OUTER JOIN CimTelepules UATLC ON UALC.TelepulesID=UATLC.TelepulesID
                        LEFT OUTER JOIN CimUtca UAULC ON UALC.UtcaID=UAULC.UtcaID
                        LEFT OUTER JOIN CimKozterJellege UAKLC ON UAULC.JellegID=UAKLC.KozJellegID
						LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID AND P.PugyID = (SELECT MAX(PugyID) FROM PugyPenzugy WHERE FelvetelID = F.FelvetelID)  
                        LEFT OUTER JOIN EllEloiras elo ON F.FelvetelID=elo.FelvetelID AND elo.EloirasID = (SELECT MAX(EloirasID) FROM EllEloiras WHERE EloirasDatum <= {0} AND FelvetelID = F.FelvetelID)", dateCheckerForSQL());

                    // vissza becomes db or empty, depending on what ellatasOrNevsor says about
                    // PanelApoloApolt.
                    vissza = ellatasOrNevsor(PanelApoloApolt) ? "db" : "";

                    // The id filters parse TextId with long.Parse, so only a number reaches the
                    // SQL text. A non-numeric value throws here, before the try block near the
                    // end, so the exception leaves the method instead of becoming a message.
                    if (UgyfelAdatTextBoxInPairs.TextId.Length > 0)
                    {
                        sqlOE += String.Format(" AND UV.UgyfelID = {0}", long.Parse(UgyfelAdatTextBoxInPairs.TextId));
                    }
                    // TAJ szám
                    if (InputTextTajszam.Text.Length > 0)
                    {
                        // Both sides have hyphens and spaces removed before the LIKE, and the
                        // input is wrapped in % for a substring match. For example, input 123 456
                        // matches a stored 123-456-789. Quotes in the input are doubled.
                        sqlOE += String.Format(" AND REPLACE(REPLACE(ISNULL(UV.TAJSzam,''),'-',''),' ','') LIKE REPLACE(REPLACE('%{0}%','-',''),' ','')", InputTextTajszam.Text.Replace("'", "''"));
                    }
                    // Apoló címe
                    if (ApoloUgyfelCimTextBoxInPairs.TextId.Length > 0)
                    {
                        // Matches the UV primary address by street id.
                        sqlOE += String.Format(" AND LC.UtcaID = {0}", long.Parse(ApoloUgyfelCimTextBoxInPairs.TextId));
                    }
                    // The upper birth-date bound is added only when a lower bound exists. A lone
                    // upper bound adds nothing.
                    if (ApoloUgyfelDatumValaszto.getDatumFromValue().Length > 0)
                    {
                        sqlOE += string.Format(" AND UV.SzulIdo >= '{0}'", sqlSzoveg(ApoloUgyfelDatumValaszto.getDatumFromValue()));
                        if (ApoloUgyfelDatumValaszto.getDatumToValue().Length > 0)
                            sqlOE += string.Format(" AND UV.SzulIdo <= '{0}'", sqlSzoveg(ApoloUgyfelDatumValaszto.getDatumToValue()));
                    }
                    // Minimum age is measured at the end of the period: the EllatasDatumValaszto
                    // end, else the HatKelteDatumValaszto end, else GETDATE(). Maximum age below
                    // uses the period start, so a person qualifies when they reach the minimum by
                    // the end and are not over the maximum at the start. Age is whole days divided
                    // by 365 with integer division, e.g. 6,600 days gives 18.
                    if (InputTextApoloMinKor.Text.Length > 0)
                    {
                        sqlOE += String.Format(" AND FLOOR(DATEDIFF(DAY, UV.SzulIdo, {1})/ 365) >= {0}", int.Parse(InputTextApoloMinKor.Text),
                            EllatasDatumValaszto.getDatumToValue().Length > 0 ? "'" + sqlSzoveg(EllatasDatumValaszto.getDatumToValue()) + "'" :
                                HatKelteDatumValaszto.getDatumToValue().Length > 0 ? "'" + sqlSzoveg(HatKelteDatumValaszto.getDatumToValue()) + "'" : "GETDATE()");
                    }
                    if (InputTextApoloMaxKor.Text.Length > 0)
                    {
                        sqlOE += String.Format(" AND FLOOR(DATEDIFF(DAY, UV.SzulIdo, {1})/ 365) <= {0}", int.Parse(InputTextApoloMaxKor.Text),
                            EllatasDatumValaszto.getDatumFromValue().Length > 0 ? "'" + sqlSzoveg(EllatasDatumValaszto.getDatumFromValue()) + "'" :
                                HatKelteDatumValaszto.getDatumFromValue().Length > 0 ? "'" + sqlSzoveg(HatKelteDatumValaszto.getDatumFromValue()) + "'" : "GETDATE()");
                    }

                    // An empty selection adds nothing. Any other value is compared with UV.Neme
                    // unquoted.
                    if (!DropDownListApoloNeme.SelectedValue.Equals(""))
                    {
                        sqlOE += String.Format(" AND UV.Neme = {0}", DropDownListApoloNeme.SelectedValue);
                    }

                    // The same set of filters, applied to the UA person and its UALC address.
                    if (TextBoxInPairsApoltUgyfel.TextId.Length > 0)
                    {
                        sqlOE += String.Format(" AND UA.UgyfelID = {0}", long.Parse(TextBoxInPairsApoltUgyfel.TextId));
                    }
                    // TAJ szám
                    if (ApoltUgyfelTajszam.Text.Length > 0)
                    {
                        sqlOE += String.Format(" AND REPLACE(REPLACE(ISNULL(UA.TAJSzam,''),'-',''),' ','') LIKE REPLACE(REPLACE('%{0}%','-',''),' ','')", ApoltUgyfelTajszam.Text.Replace("'", "''"));
                    }
                    // Apolt címe
                    if (ApoltUgyfelCimTextBoxInPairs.TextId.Length > 0)
                    {
                        sqlOE += String.Format(" AND UALC.UtcaID = {0}", long.Parse(ApoltUgyfelCimTextBoxInPairs.TextId));
                    }
                    if (ApoltUgyfelDatumValaszto.getDatumFromValue().Length > 0)
                    {
                        sqlOE += string.Format(" AND UA.SzulIdo >= '{0}'", sqlSzoveg(ApoltUgyfelDatumValaszto.getDatumFromValue()));
                        if (ApoltUgyfelDatumValaszto.getDatumToValue().Length > 0)
                            sqlOE += string.Format(" AND UA.SzulIdo <= '{0}'", sqlSzoveg(ApoltUgyfelDatumValaszto.getDatumToValue()));
                    }
                    if (InputTextApoltMinKor.Text.Length > 0)
                    {
                        sqlOE += String.Format(" AND FLOOR(DATEDIFF(DAY, UA.SzulIdo, {1})/ 365) >= {0}", int.Parse(InputTextApoltMinKor.Text),
                            EllatasDatumValaszto.getDatumToValue().Length > 0 ? "'" + sqlSzoveg(EllatasDatumValaszto.getDatumToValue()) + "'" :
                                HatKelteDatumValaszto.getDatumToValue().Length > 0 ? "'" + sqlSzoveg(HatKelteDatumValaszto.getDatumToValue()) + "'" : "GETDATE()");
                    }
                    if (InputTextApoltMaxKor.Text.Length > 0)
                    {
                        sqlOE += String.Format(" AND FLOOR(DATEDIFF(DAY, UA.SzulIdo, {1})/ 365) <= {0}", int.Parse(InputTextApoltMaxKor.Text),
                            EllatasDatumValaszto.getDatumFromValue().Length > 0 ? "'" + sqlSzoveg(EllatasDatumValaszto.getDatumFromValue()) + "'" :
                                HatKelteDatumValaszto.getDatumFromValue().Length > 0 ? "'" + sqlSzoveg(HatKelteDatumValaszto.getDatumFromValue()) + "'" : "GETDATE()");
                    }

                    if (!DropDownListApoltNeme.SelectedValue.Equals(""))
                    {
                        sqlOE += String.Format(" AND UA.Neme = {0}", DropDownListApoltNeme.SelectedValue);
                    }
                    // Index 0 of InputDropDownRokoniAg adds no filter.
                    if (InputDropDownRokoniAg.SelectedIndex != 0)
                    {
                        sqlOE += String.Format(" AND F.RokoniAgID = {0}", InputDropDownRokoniAg.Value);
                    }
                    // M adds no filter. Any other value is compared with P.Fizetve, where P is
                    // limited to the record's latest PugyPenzugy row.
                    if (DropDownListOsszegAllapot.SelectedValue != "M")
                    {
                        sqlOE += string.Format("  AND P.Fizetve= '{0}'", DropDownListOsszegAllapot.SelectedValue);
                    }
                }
            }


            // sqlPA collects record-date conditions and sqlPN payment conditions. They stay
            // separate from sqlOE because list type 9 hands them, together with sqlOGA, to
            // KovetelesekDatas instead of running sqlO.
            String sqlPA = "";
            String sqlPN = "";
            if (PanelTamAdat.Visible)
            {
                if (!GraphicalCheckBoxCsakNevsor.Checked)
                {

                    // A one-sided EllatasDatumValaszto range is completed to the current calendar
                    // month. A missing start becomes day 1, and a missing end becomes the month's
                    // last day from DaysInMonth, e.g. 30 in a 30-day month. The values are written
                    // back into the control, so afterwards the range is either fully empty or
                    // fully set.
                    if (EllatasDatumValaszto.getDatumFromValue() == "" && EllatasDatumValaszto.getDatumToValue() != "")
                    {
                        EllatasDatumValaszto.setDatumFromValue(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToStr(true, false));
                    }
                    if (EllatasDatumValaszto.getDatumFromValue() != "" && EllatasDatumValaszto.getDatumToValue() == "")
                    {
                        EllatasDatumValaszto.setDatumToValue(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).ToStr(true, false));
                    }
                    // With VanOsszeg the period filters payment rows through P.EsedekesDatum. An
                    // empty range only requires a due date, and a set range uses BETWEEN; after
                    // the completion above, a set range always has both bounds.
                    if (GraphicalCheckBoxVanOsszeg.Checked)
                    {
                        //iksz ellátásjogosultságok és penzügyek
                        if (EllatasDatumValaszto.getDatumFromValue() == "" && EllatasDatumValaszto.getDatumToValue() == "")
                        {
                            sqlPN += string.Format(" AND P.EsedekesDatum IS NOT NULL");
                            // M adds no payment-state filter. Any other value is compared with
                            // P.Fizetve.
                            if (DropDownListOsszegAllapot.SelectedValue != "M")
                            { sqlPN = sqlPN + " AND P.Fizetve='" + DropDownListOsszegAllapot.SelectedValue + "' "; }
                            // Index 0 adds no filter. Otherwise InputDropDownListUtalasTipus.Value
                            // is placed inside IN (...) as given.
                            if (InputDropDownListUtalasTipus.SelectedIndex > 0)
                            { sqlPN = sqlPN + " AND P.PugyUtalasTipusID IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE PugyUtalasTipusID IN (" + InputDropDownListUtalasTipus.Value + ")) "; }
                        }
                        else
                        {
                            sqlPN += string.Format(" AND P.EsedekesDatum BETWEEN '{0}' AND '{1}'", EllatasDatumValaszto.getDatumFromValue(), EllatasDatumValaszto.getDatumToValue());
                            if (DropDownListOsszegAllapot.SelectedValue != "M")
                            { sqlPN = sqlPN + " AND P.Fizetve='" + DropDownListOsszegAllapot.SelectedValue + "' "; }
                            if (InputDropDownListUtalasTipus.SelectedIndex > 0)
                            { sqlPN = sqlPN + " AND P.PugyUtalasTipusID IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE PugyUtalasTipusID IN (" + InputDropDownListUtalasTipus.Value + ")) "; }
                        }

                    }
                    else
                    {
                        // Without VanOsszeg the period filters records through dbo.IsSameInterval
                        // on F.FolyositasDatum and F.MegszunesDatuma, which must return 1. The
                        // test is added only when a start is set, and after the completion above
                        // that implies an end as well.
                        if (EllatasDatumValaszto.getDatumFromValue() != "")
                        {
                            sqlPA += string.Format(" AND dbo.IsSameInterval(F.FolyositasDatum,F.MegszunesDatuma,'{0}','{1}')=1 ", EllatasDatumValaszto.getDatumFromValue(), EllatasDatumValaszto.getDatumToValue());
                        }
                    }

                    // HatKelteDatumValaszto is completed with the fixed far-past and far-future
                    // bounds rather than the current month, so a lone bound becomes an open-ended
                    // range on F.FelvetelDatuma.
                    if (HatKelteDatumValaszto.getDatumFromValue() == "" && HatKelteDatumValaszto.getDatumToValue() != "") HatKelteDatumValaszto.setDatumFromValue("1900.01.01");
                    if (HatKelteDatumValaszto.getDatumFromValue() != "" && HatKelteDatumValaszto.getDatumToValue() == "") HatKelteDatumValaszto.setDatumToValue("2900.01.01");
                    if (HatKelteDatumValaszto.getDatumFromValue() != "")
                    {
                        sqlPA = sqlPA + "AND F.FelvetelDatuma BETWEEN '" + HatKelteDatumValaszto.getDatumFromValue() + "' AND '" + HatKelteDatumValaszto.getDatumToValue() + "' ";
                    }

                    // The EFV join is added only when a date range or a decision type needs it.
                    // The IndexOf check keeps a second EFV join from being appended after the date
                    // filter has already added one.
                    if (DatumValasztoFelulVizsgalat.Visible)
                    {
                        if (DatumValasztoFelulVizsgalat.getDatumFromValue() == "" && DatumValasztoFelulVizsgalat.getDatumToValue() != "") DatumValasztoFelulVizsgalat.setDatumFromValue("1900.01.01");
                        if (DatumValasztoFelulVizsgalat.getDatumFromValue() != "" && DatumValasztoFelulVizsgalat.getDatumToValue() == "") DatumValasztoFelulVizsgalat.setDatumToValue("2900.01.01");
                        if (DatumValasztoFelulVizsgalat.getDatumFromValue() != "")
                        {
                            sqlOD = sqlOD + " LEFT OUTER JOIN EllFelulVizsgalat EFV ON EFV.FelvetelID = F.FelvetelID";
                            sqlPA = sqlPA + " AND efv.Datum BETWEEN '" + DatumValasztoFelulVizsgalat.getDatumFromValue() + "' AND '" + DatumValasztoFelulVizsgalat.getDatumToValue() + "' ";
                        }
                        // H adds no decision filter. Any other value is matched against
                        // efv.DONTES_TIPUSA with LIKE.
                        if (!DropDownListDontesTipus.SelectedValue.Equals("H"))
                        {
                            if (sqlOD.IndexOf("EllFelulVizsgalat") < 0)
                            {
                                sqlOD += " LEFT OUTER JOIN EllFelulVizsgalat EFV ON EFV.FelvetelID = F.FelvetelID";
                            }
                            sqlPA += String.Format(" AND efv.DONTES_TIPUSA LIKE '{0}'", DropDownListDontesTipus.SelectedValue);
                        }
                    }



                    // AllapotDatumValaszto is completed the same way. AllapotDatumFr and
                    // AllapotDatumTo then fall back to the HatKelte range and finally to fixed far
                    // bounds. Because each control was completed beforehand, both ends come from
                    // the same control; for example, an empty Allapot range with HatKelte set
                    // gives the HatKelte range.
                    if (AllapotDatumValaszto.getDatumFromValue() == "" && AllapotDatumValaszto.getDatumToValue() != "") AllapotDatumValaszto.setDatumFromValue("1900.01.01");
                    if (AllapotDatumValaszto.getDatumFromValue() != "" && AllapotDatumValaszto.getDatumToValue() == "") AllapotDatumValaszto.setDatumToValue("2900.01.01");


                    String AllapotDatumFr = String.Empty;
                    String AllapotDatumTo = String.Empty;
                    if (AllapotDatumValaszto.getDatumFromValue().Length > 0)
                    {
                        AllapotDatumFr = AllapotDatumValaszto.getDatumFromValue();
                    }
                    else if (HatKelteDatumValaszto.getDatumFromValue().Length > 0)
                    {
                        AllapotDatumFr = HatKelteDatumValaszto.getDatumFromValue();
                    }
                    else
                    {
                        AllapotDatumFr = "1900.01.01";
                    }

                    if (AllapotDatumValaszto.getDatumToValue().Length > 0)
                    {
                        AllapotDatumTo = AllapotDatumValaszto.getDatumToValue();
                    }
                    else if (HatKelteDatumValaszto.getDatumToValue().Length > 0)
                    {
                        AllapotDatumTo = HatKelteDatumValaszto.getDatumToValue();
                    }
                    else
                    {
                        AllapotDatumTo = "2900.12.31";
                    }

                    // Values other than 1, 4, 5 and 6 add no state filter.
                    switch (DropDownListTamAllapot.SelectedValue)
                    {
                        // Keeps records whose FelvetelDatuma or FolyositasDatum falls in the state
                        // range.
                        case "1": //általlapot(A-kérelembenyújtva)
                            sqlOE = sqlOE + " AND (F.FelvetelDatuma BETWEEN '" + AllapotDatumFr + "' AND '"
                                + AllapotDatumTo + "' OR F.FolyositasDatum BETWEEN '" + AllapotDatumFr + "' AND '"
                                + AllapotDatumTo + "')";
                            break;
                        // Tests MegszunesDatuma or Megsz_HatKelte against the state range. A
                        // selected reason with non-empty text further requires MegszOkaId to equal
                        // the selected value, or to be any reason whose lowercased MegszuntetesOka
                        // matches the lowercased text with LIKE.
                        case "4": //általlapot(E-ellátásmegszűnt,30 nap összesítő)
                            sqlOE = sqlOE + " AND (F.MegszunesDatuma BETWEEN '" + AllapotDatumFr + "' AND '"
                            + AllapotDatumTo + "' OR F.Megsz_HatKelte  BETWEEN '" + AllapotDatumFr + "' AND '"
                            + AllapotDatumTo + "')";
                            if (!DropDownListMegszOkaID.SelectedItem.Text.Equals(""))
                            {
                                sqlOE += string.Format(" AND (F.MegszOkaId = {0} OR F.MegszOkaId IN (SELECT m2.MegszOkaID FROM EllMegszuntetesOka m2 WHERE LOWER(m2.MegszuntetesOka) LIKE '{1}'))", DropDownListMegszOkaID.SelectedItem.Value, DropDownListMegszOkaID.SelectedItem.Text.ToLower());
                            }
                            break;
                        // Joins EllSzunet V and keeps rows whose interval passes
                        // dbo.IsSameInterval against the state range, with a missing Kezdete or
                        // Vege replaced by a far-future constant. A chosen reason adds the
                        // EllSzunetOka join and a prefix match on its text.
                        case "6":// általlapot(S-szünetel)
                            sqlOD = sqlOD + " LEFT OUTER JOIN EllSzunet V ON F.FelvetelID=V.FelvetelID";
                            sqlOE = sqlOE + " AND dbo.IsSameInterval(ISNULL(V.Kezdete,'2099.12.31'),ISNULL(V.Vege,'2099.12.31'),'" + AllapotDatumFr + "','" + AllapotDatumTo + "')=1 ";
                            if (!DropDownListSzunetOka.SelectedItem.Text.Equals(""))
                            {
                                sqlOD = sqlOD + " LEFT OUTER JOIN EllSzunetOka MO ON V.SzunetOkaID=MO.SzunetOkaID";
                                sqlOE = sqlOE + " AND MO.SzunetOka LIKE '" + DropDownListSzunetOka.SelectedItem.Text + "%'";
                            }
                            break;
                        // Limits F.EllFormaID to three fixed ids and uses the raw start value of
                        // AllapotDatumValaszto rather than AllapotDatumFr. FolyositasDatum must be
                        // before that day, MegszunesDatuma must be missing or after it, and
                        // dbo.ELLRSzSAllapot for that day must return 'M'.
                        case "5":// általlapot(F-folyamatban van(értsd: folyósítás volt időközben))
                            sqlOE += " AND F.EllFormaID in (2114,2115,2116) and F.FolyositasDatum<'" + AllapotDatumValaszto.getDatumFromValue() + "' AND (F.MegszunesDatuma is null or F.MegszunesDatuma>'" + AllapotDatumValaszto.getDatumFromValue() +
                                "') AND dbo.ELLRSzSAllapot(F.FelvetelID,'" + AllapotDatumValaszto.getDatumFromValue() + "')='M' ";
                            break;
                        default:
                            break;
                    }

                    // TextBoxInPairsApolt.Text decides whether the filter applies, but the number
                    // comes from its TextId through long.Parse.
                    if (TextBoxInPairsApolt.Text != "")
                        sqlOE = sqlOE + " AND F.Apolt_ID=" + long.Parse(TextBoxInPairsApolt.TextId) + " ";
                    // The state filter goes first, then sqlPA, then sqlPN. All are AND pieces, so
                    // their order changes only the text.
                    sqlOE += sqlPA;

                    sqlOE += sqlPN;

                    // Joins Dolgozo DO and prefix-matches DolgozoNev with quotes doubled, so input
                    // Ab matches every name that starts with Ab.
                    if (InputDropDownSimpleUgyintezoID.Text.Length > 0)
                    {
                        sqlOD = sqlOD + " LEFT OUTER JOIN Dolgozo DO ON F.UgyintezoID=DO.DolgozoID";
                        sqlOE = sqlOE + " AND DO.DolgozoNev LIKE '" + InputDropDownSimpleUgyintezoID.Text.Replace("'", "''") + "%'";
                    }
                }
            }
            // Kerelem filters first complete a one-sided range with fixed far bounds and then
            // split by module. Modules other than 17 test EllKerelem columns on F; module 17 tests
            // GyHivKerelemMain K. This matches the FROM part chosen for list type 4.
            if (PanelKerelem.Visible)
            {
                if (!GraphicalCheckBoxCsakNevsor.Checked)
                {
                    if (KerelemDatumValaszto.getDatumFromValue() == "" && KerelemDatumValaszto.getDatumToValue() != "")
                    {
                        KerelemDatumValaszto.setDatumFromValue("1900.01.01");
                    }
                    if (KerelemDatumValaszto.getDatumFromValue() != "" && KerelemDatumValaszto.getDatumToValue() == "")
                    {
                        KerelemDatumValaszto.setDatumToValue("2900.01.01");
                    }

                    if (!(MyMasterPage.getModulID() == 17))
                    {
                        if (KerelemDatumValaszto.getDatumFromValue() != "")
                        {
                            sqlOE = sqlOE + "AND F.BeadasDatuma Between '" + KerelemDatumValaszto.getDatumFromValue()
                            + "' AND '" + KerelemDatumValaszto.getDatumToValue() + "' ";
                        }

                        // The value 0 adds no state filter.
                        if (DropDownListKerelemAllapot.SelectedValue != "0")
                        {
                            sqlOE = sqlOE + "AND F.Allapot='" + DropDownListKerelemAllapot.SelectedValue + "' ";
                        }

                        // The AllapotDatum range applies when its start is set, and it is not
                        // completed here.
                        if (DatumValasztoControlAllapot.getDatumFromValue() != "")
                        {
                            sqlOE = sqlOE + "AND F.AllapotDatum Between '" + DatumValasztoControlAllapot.getDatumFromValue()
                                + "' AND '" + DatumValasztoControlAllapot.getDatumToValue() + "' ";
                        }

                        // Index 0 adds no filter. Otherwise the selected Value is compared with
                        // EljarasiCselekmenyID.
                        if (InputDropDownCselekmenyID.SelectedIndex > 0)
                        {
                            sqlOE = sqlOE + "AND F.EljarasiCselekmenyID = " + InputDropDownCselekmenyID.Value;
                        }
                        if (InputDropDownUgyintezo.Text.Length > 0)
                        {
                            sqlOD = sqlOD + " LEFT OUTER JOIN Dolgozo DO ON F.UgyintezoID=DO.DolgozoID";
                            sqlOE = sqlOE + " AND DO.DolgozoNev LIKE '" + InputDropDownUgyintezo.Text.Replace("'", "''") + "%'";
                        }
                    }
                    else
                    {
                        if (KerelemDatumValaszto.getDatumFromValue() != "")
                        {
                            sqlOE = sqlOE + "AND K.IktatasDatum Between '" + KerelemDatumValaszto.getDatumFromValue()
                            + "' AND '" + KerelemDatumValaszto.getDatumToValue() + "' ";
                        }
                        // E keeps records that have a FolyositasDatum but no K.IktatasDatum. N
                        // keeps records that have an ElutasitasDatum. Other values add nothing.
                        if (DropDownListKerelemAllapotGy.SelectedValue.Equals("E"))
                        {
                            sqlOE += " AND F.FolyositasDatum IS NOT NULL AND K.IktatasDatum IS NULL";
                        }
                        else if (DropDownListKerelemAllapotGy.SelectedValue.Equals("N"))
                        {
                            sqlOE += " AND K.ElutasitasDatum IS NOT NULL";
                        }
                    }

                }
            }

            // Client filters are gathered in sqlOGA and only appended to sqlOE at the end of the
            // block, so the same text can also go to KovetelesekDatas for list type 9.
            String sqlOGA = "";
            if (PanelUgyfel.Visible)
            {
                // A one-sided birth-date range is completed with the fixed far bounds before it is
                // used.
                if (SzulIdoDatumValaszto.getDatumFromValue() == "" && SzulIdoDatumValaszto.getDatumToValue() != "")
                {
                    SzulIdoDatumValaszto.setDatumFromValue("1900.01.01");
                }
                if (SzulIdoDatumValaszto.getDatumFromValue() != "" && SzulIdoDatumValaszto.getDatumToValue() == "")
                {
                    SzulIdoDatumValaszto.setDatumToValue("2900.01.01");
                }
                if (SzulIdoDatumValaszto.getDatumFromValue() != "")
                {
                    sqlOGA = sqlOGA + " AND UV.SzulIdo BETWEEN '" + SzulIdoDatumValaszto.getDatumFromValue() + "' AND '" + SzulIdoDatumValaszto.getDatumToValue() + "' ";
                }
                // The value 0 adds no filter. Other values are compared with UV.Neme as a quoted
                // string.
                if (DropDownListNeme.SelectedValue != "0")
                {
                    sqlOGA = sqlOGA + " AND UV.Neme='" + DropDownListNeme.SelectedValue + "' ";
                }
                // ULC and KLC are the address aliases of the base FROM parts. Each text filter
                // here is a prefix LIKE with quotes doubled.
                if (TextBoxUtca.Text.Length > 0)
                {
                    sqlOGA = sqlOGA + " AND ULC.KozteruletNev LIKE '" + TextBoxUtca.Text.Replace("'", "''") + "%'";
                }
                if (TextBoxJelleg.Text.Length > 0)
                {
                    sqlOGA = sqlOGA + " AND KLC.Megnevezes LIKE '" + TextBoxJelleg.Text.Replace("'", "''") + "%'";
                }
                if (TextBoxUgyfel.Text.Length > 0)
                {
                    sqlOGA = sqlOGA + " AND UV.UgyfelNev LIKE '" + TextBoxUgyfel.Text.Replace("'", "''") + "%'";
                }
                if (GraphicalCheckBoxHajlektalan.Checked)
                {
                    sqlOGA += " AND UV.Hajlektalan=1";
                }
                sqlOE += sqlOGA;
            }

            // These filters refer to the columns and the U alias of list type 10's FROM part.
            if (PanelSikertelenFiz.Visible)
            {
                // 2 keeps rows that have a VisszaErkezesIntezkedeseID, 3 keeps rows without one,
                // and any other value adds nothing.
                if (DropDownListKezeltek.SelectedValue.Equals("2"))
                {
                    sqlOE += " AND VisszaErkezesIntezkedeseID IS NOT NULL";
                }
                else if (DropDownListKezeltek.SelectedValue.Equals("3"))
                {
                    sqlOE += " AND VisszaErkezesIntezkedeseID IS NULL";
                }
                // The JovairasDatuma range applies when its start is set, and it is not completed
                // here.
                if (DatumValasztoControlJovairas.getDatumFromValue() != "")
                {
                    sqlOE = sqlOE + " AND JovairasDatuma BETWEEN '" + DatumValasztoControlJovairas.getDatumFromValue() + "' AND '" + DatumValasztoControlJovairas.getDatumToValue() + "' ";
                }
                // Index 0 adds no filter. 1 and 5 both select types with UtalasFajta 1 or 5, 2
                // selects UtalasFajta 2, and 3 selects types whose UtalasFajta is NULL.
                if (DropDownListUtalasTip.SelectedIndex > 0)
                {
                    if (new String[] { "1", "5" }.Contains(DropDownListUtalasTip.SelectedValue))
                    {
                        sqlOE = sqlOE + " AND ISNULL(U.PugyUtalasTipusID,-1) IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE UtalasFajta IN (1,5))";
                    }
                    else if (new String[] { "2" }.Contains(DropDownListUtalasTip.SelectedValue))
                    {
                        sqlOE = sqlOE + " AND ISNULL(U.PugyUtalasTipusID,-1) IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE UtalasFajta IN (2))";
                    }
                    else if (new String[] { "3" }.Contains(DropDownListUtalasTip.SelectedValue))
                    {
                        sqlOE = sqlOE + " AND ISNULL(U.PugyUtalasTipusID,-1) IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE UtalasFajta IS NULL)";
                    }
                }
                if (TextBoxTargetPerson.Text.Length > 0)
                {
                    sqlOE = sqlOE + " AND CimzettNev LIKE '" + TextBoxTargetPerson.Text.Replace("'", "''") + "%'";
                }
                if (TextBoxClient.Text.Length > 0)
                {
                    sqlOE = sqlOE + " AND Ugyfel LIKE '" + TextBoxClient.Text.Replace("'", "''") + "%'";
                }
            }

            // Transaction filters refer to B and F, the aliases of list type 11's FROM part. Both
            // date ranges are completed with fixed far bounds before use.
            if (PanelTranzakcio.Visible)
            {
                if (DatumValasztoControlTranzakcioPugyesed.getDatumFromValue() == "" && DatumValasztoControlTranzakcioPugyesed.getDatumToValue() != "")
                    DatumValasztoControlTranzakcioPugyesed.setDatumFromValue("1900.01.01");
                if (DatumValasztoControlTranzakcioPugyesed.getDatumFromValue() != "" && DatumValasztoControlTranzakcioPugyesed.getDatumToValue() == "")
                    DatumValasztoControlTranzakcioPugyesed.setDatumToValue("2900.01.01");
                if (DatumValasztoControlTranzakcioPugyesed.getDatumFromValue() != "")
                {
                    sqlOE += string.Format(" AND B.EsedekesDatum BETWEEN '{0}' AND '{1}'", DatumValasztoControlTranzakcioPugyesed.getDatumFromValue(), DatumValasztoControlTranzakcioPugyesed.getDatumToValue());
                }
                if (TextBoxTranzakcioUgyiratszam.Text.Length > 0)
                {
                    // Prefix match on the record's FelvUgyiratszam, with quotes doubled.
                    sqlOE += string.Format(" AND F.FelvUgyiratszam LIKE '{0}%'", TextBoxTranzakcioUgyiratszam.Text.Replace("'", "''"));
                }
                // The same UtalasFajta mapping as for the returned-payment list, applied to
                // B.UtalasTipusID.
                if (DropDownListTranzakcioUtalastip.SelectedIndex > 0)
                {
                    if (new String[] { "1", "5" }.Contains(DropDownListTranzakcioUtalastip.SelectedValue))
                    {
                        sqlOE = sqlOE + " AND ISNULL(B.UtalasTipusID,-1) IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE UtalasFajta IN (1,5))";
                    }
                    else if (new String[] { "2" }.Contains(DropDownListTranzakcioUtalastip.SelectedValue))
                    {
                        sqlOE = sqlOE + " AND ISNULL(B.UtalasTipusID,-1) IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE UtalasFajta IN (2))";
                    }
                    else if (new String[] { "3" }.Contains(DropDownListTranzakcioUtalastip.SelectedValue))
                    {
                        sqlOE = sqlOE + " AND ISNULL(B.UtalasTipusID,-1) IN (SELECT PugyUtalasTipusID FROM PugyUtalasTipus WHERE UtalasFajta IS NULL)";
                    }
                }
                // Prefix match on TranzakcioID, with quotes doubled.
                if (TextBoxTranzakcioSzam.Text.Length > 0)
                {
                    sqlOE += string.Format(" AND B.TranzakcioID LIKE '{0}%'", TextBoxTranzakcioSzam.Text.Replace("'", "''"));
                }
                if (DatumValasztoControlTranzakcioTerhelesDatum.getDatumFromValue() == "" && DatumValasztoControlTranzakcioTerhelesDatum.getDatumToValue() != "")
                    DatumValasztoControlTranzakcioTerhelesDatum.setDatumFromValue("1900.01.01");
                if (DatumValasztoControlTranzakcioTerhelesDatum.getDatumFromValue() != "" && DatumValasztoControlTranzakcioTerhelesDatum.getDatumToValue() == "")
                    DatumValasztoControlTranzakcioTerhelesDatum.setDatumToValue("2900.01.01");
                if (DatumValasztoControlTranzakcioTerhelesDatum.getDatumFromValue() != "")
                {
                    sqlOE += string.Format(" AND B.UtalasDatum BETWEEN '{0}' AND '{1}'", DatumValasztoControlTranzakcioTerhelesDatum.getDatumFromValue(), DatumValasztoControlTranzakcioTerhelesDatum.getDatumToValue());
                }
            }

            if (PanelFelulvizsg.Visible)
            {

                // Each date filter in this panel applies only when both its bounds are set. Unlike
                // the other panels, nothing is completed here.
                if (DatumValasztoControlFellEllatastKap.getDatumFromValue() != "" && DatumValasztoControlFellEllatastKap.getDatumToValue() != "")
                {
                    sqlOE += string.Format(" AND dbo.IsSameInterval(F.FolyositasDatum,F.MegszunesDatuma,'{0}','{1}')=1 ", DatumValasztoControlFellEllatastKap.getDatumFromValue(), DatumValasztoControlFellEllatastKap.getDatumToValue());
                }
                if (DatumValasztoControlFelFolyDat.getDatumFromValue() != "" && DatumValasztoControlFelFolyDat.getDatumToValue() != "")
                {
                    sqlOE = sqlOE + "AND F.FolyositasDatum BETWEEN '" + DatumValasztoControlFelFolyDat.getDatumFromValue()
                            + "' AND '" + DatumValasztoControlFelFolyDat.getDatumToValue() + "' ";
                }
                if (DatumValasztoControlFelKovfel.getDatumFromValue() != "" && DatumValasztoControlFelKovfel.getDatumToValue() != "")
                {
                    sqlOE = sqlOE + "AND F.KovFelulVizsg BETWEEN '" + DatumValasztoControlFelKovfel.getDatumFromValue()
                            + "' AND '" + DatumValasztoControlFelKovfel.getDatumToValue() + "' ";
                }

                if (InputDropDownFelUgyintezoID.Text.Length > 0)
                {
                    sqlOD = sqlOD + " LEFT OUTER JOIN Dolgozo DO ON F.UgyintezoID=DO.DolgozoID";
                    sqlOE = sqlOE + " AND DO.DolgozoNev LIKE '" + InputDropDownFelUgyintezoID.Text.Replace("'", "''") + "%'";
                }

                if (DatumValasztoControlFelDate.getDatumFromValue() != "" && DatumValasztoControlFelDate.getDatumToValue() != "")
                {
                    // P here is the EllFelulvizsgalat alias of list type 12.
                    sqlOE += string.Format("AND P.Datum BETWEEN '{0}' AND '{1}' ", DatumValasztoControlFelDate.getDatumFromValue(), DatumValasztoControlFelDate.getDatumToValue());
                }

                // DOF and DOE join Dolgozo a second and third time, on P's worker ids, so the
                // three name filters can be used together without alias clashes.
                if (InputDropDownFelVegzo.Text.Length > 0)
                {
                    sqlOD = sqlOD + " LEFT OUTER JOIN Dolgozo DOF ON P.VegezteDolgozoID=DOF.DolgozoID";
                    sqlOE = sqlOE + " AND DOF.DolgozoNev LIKE '" + InputDropDownFelVegzo.Text.Replace("'", "''") + "%'";
                }

                if (InputDropDownEllenorizte.Text.Length > 0)
                {
                    sqlOD = sqlOD + " LEFT OUTER JOIN Dolgozo DOE ON P.EllenorDolgozoID=DOE.DolgozoID";
                    sqlOE = sqlOE + " AND DOE.DolgozoNev LIKE '" + InputDropDownEllenorizte.Text.Replace("'", "''") + "%'";
                }

                // The dropdown's Text decides whether to filter, and its Value is the one
                // compared.
                if (InputDropDownFelDontTip.Text.Length > 0)
                {
                    sqlOE += string.Format(" AND P.DONTES_TIPUSA = '{0}'", InputDropDownFelDontTip.Value);
                }

                if (InputDropDownFelHatTip.Text.Length > 0)
                {
                    sqlOE += string.Format(" AND P.UGYLETTIPUS = '{0}'", InputDropDownFelHatTip.Value);
                }

                // At least one of the FellEllatastKap, FelDate and FelFolyDat ranges must have a
                // value. The test runs after the filters are built; when it fails, the method
                // shows a message and returns false without running any query. A half-filled pair
                // passes this test but adds no filter above.
                if (DatumValasztoControlFellEllatastKap.getDatumFromValue() == "" && DatumValasztoControlFellEllatastKap.getDatumToValue() == "" &&
                    DatumValasztoControlFelDate.getDatumFromValue() == "" && DatumValasztoControlFelDate.getDatumToValue() == "" &&
                    DatumValasztoControlFelFolyDat.getDatumFromValue() == "" && DatumValasztoControlFelFolyDat.getDatumToValue() == "")
                {
                    MessageControlLista.myInitPage(false, "Az 'Ellátást kap','Folyósítás dátuma' vagy 'Felülvizsgálat dátuma' értékpárok egyikét kötelező megadni", "200");
                    return false;
                }
            }

            if (PanelSzunetelesek.Visible)
            {
                string Tablak = "";
                // Collects the values of the ticked CBLTablak items as a comma list. For example,
                // values 3 and 7 give ,3,7, which becomes 3,7 once the leading comma is trimmed.
                foreach (ListItem kicsek in CBLTablak.Items)
                {
                    if (kicsek.Selected)
                    {
                        Tablak += string.Format(",{0}", kicsek.Value);
                    }
                }
                // With nothing ticked the method stops with a message before any query runs.
                if (string.IsNullOrEmpty(Tablak))
                {
                    MessageControlLista.myInitPage(false, "Nincs kijelölve ellátás!", "200");
                    return false;
                }
                else
                {
                    Tablak = Tablak.TrimStart(new char[] { ',' });
                }

                // The month field is required for the same reason; without it the month bounds
                // below cannot be built.
                if (string.IsNullOrEmpty(InputShortDateLevonasKezdete.Text))
                {
                    MessageControlLista.myInitPage(false, "Az 'Szünetelés hónapja' mezőt kötelező megadni", "200");
                    return false;
                }

                // Replaces sqlOE entirely, so conditions from earlier panels are discarded when
                // this panel is visible. {0} is the quoted month text, with .01 appended for its
                // first day. {1} is the month's last day, from the ToDate, ToLastDay and ToStr
                // extensions. {2} is the EllformaID list. A record must not end before that last
                // day, and a suspension span must pass dbo.IsSameInterval with the month.
                sqlOE = String.Format(" WHERE F.ModulID=14 AND F.EllformaID IN ({2}) AND ISNULL(F.MegszunesDatuma,'2099.12.31')>='{1}'" +
                        @"
                        AND V.Kezdete IS NOT NULL AND dbo.IsSameInterval('{0}.01', '{1}', V.Kezdete, ISNULL(V.Vege,ISNULL(F.MegszunesDatuma,'2099.12.31')))=1", sqlSzoveg(InputShortDateLevonasKezdete.Text), Extensions.ToStr(Extensions.ToLastDay(Extensions.ToDate(InputShortDateLevonasKezdete.Text + ".01")), true, false), Tablak
                        );
            }
            // These filters use the PL and T aliases of list type 14's FROM part.
            if (PanelLevonasok.Visible)
            {
                if (DatumValasztoControlLevEllatastKap.getDatumFromValue() != "" && DatumValasztoControlLevEllatastKap.getDatumToValue() != "")
                {
                    sqlOE += string.Format(" AND dbo.IsSameInterval(F.FolyositasDatum,F.MegszunesDatuma,'{0}','{1}')=1 ", DatumValasztoControlLevEllatastKap.getDatumFromValue(), DatumValasztoControlLevEllatastKap.getDatumToValue());
                }
                if (DatumValasztoControlLevFolyositas.getDatumFromValue() != "" && DatumValasztoControlLevFolyositas.getDatumToValue() != "")
                {
                    sqlOE = sqlOE + "AND F.FolyositasDatum BETWEEN '" + DatumValasztoControlLevFolyositas.getDatumFromValue()
                            + "' AND '" + DatumValasztoControlLevFolyositas.getDatumToValue() + "' ";
                }

                if (InputDropDownlevUgyintezo.Text.Length > 0)
                {
                    sqlOD = sqlOD + " LEFT OUTER JOIN Dolgozo DO ON F.UgyintezoID=DO.DolgozoID";
                    sqlOE = sqlOE + " AND DO.DolgozoNev LIKE '" + InputDropDownlevUgyintezo.Text.Replace("'", "''") + "%'";
                }
                // Always added when the panel is visible, so records without a PugyLevonas row are
                // dropped.
                sqlOE += " AND Pl.LevonasID IS NOT NULL";

                if (InputTextSimpleLevonasName.Text.Length > 0)
                {
                    // No % is added, so the name must match LevonasJogcim exactly unless the user
                    // types wildcard characters.
                    sqlOE += string.Format(" AND T.LevonasJogcim LIKE '{0}'", InputTextSimpleLevonasName.Text.Replace("'", "''"));
                }
            }

            // List types 6 and 15 close their WHERE inside the derived table or state Rontott
            // themselves, and type 14 is also left without the closing piece.
            if (DropDownListListaTipus.SelectedValue != "6" && DropDownListListaTipus.SelectedValue != "15" && DropDownListListaTipus.SelectedValue != "14")
            {
                toOuterJ = toSelOfs;
            }

            // The vansel=true query is the select list, then FROM and joins, then WHERE, then the
            // optional Rontott piece. The {0} and {1} markers are still in the text.
            String sqlO = sqlOA + sqlOD + sqlOG + sqlOE + toOuterJ;
            try
            {
                // List type 9 runs no SQL here. When Databases.getDatabase returns a non-empty
                // table, a KovetelesekDatas built from a second getDatabase call and the three
                // filter fragments is stored. A null or empty table throws
                // NincsAdatBazisException, which the catch below turns into its message.
                if (DropDownListListaTipus.SelectedValue == "9")
                {
                    DataTable dt = Databases.getDatabase();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        Store.storeReportParams<KovetelesekDatas>(Page, "", WebIKSZ.getModulIDStat().ToString(), new KovetelesekDatas(Databases.getDatabase(), sqlOGA, sqlPA, sqlPN));
                    }
                    else
                    {
                        throw new NincsAdatBazisException();
                    }
                }
                else if (vansel)
                {
                    // The last argument, false, is what distinguishes this call from the
                    // vansel=false call further down.
                    var dtXX = selectAllDatabase(sqlO, totalsor, vissza, false);

                    // For the module 14 statistic of type 6, the SQL row numbers are overwritten
                    // so that numbering restarts at 1 whenever a ticked grouping column changes
                    // from the previous row. For example, with RokoniAg ticked and rows A, A, B,
                    // B, B the ranks become 1, 2, 1, 2, 3. The comparisons start at the second
                    // row, so the null starting values are never compared. Every row must have
                    // RokoniAg, AGEGROUP, db and Telepules columns, which the derived-table select
                    // provides.
                    if (DropDownListListaTipus.SelectedValue == "6" && MyMasterPage.getModulID() == 14)  // folyósítási statisztika sorba rendezés csoportosítás
                    {
                        int i = 1;
                        string oldrokoniag = null;
                        string oldagegroup = null;
                        string olddb = null;
                        string oldtelepules = null;

                        foreach (DataRow row in dtXX.Rows)
                        {
                            if (i != 1)
                            {
                                if (GraphicalCheckBoxRokoniAg.Checked && !row["RokoniAg"].ToString().Equals(oldrokoniag)) i = 1;
                                if (GraphicalCheckBoxKoronkent.Checked && !row["AGEGROUP"].ToString().Equals(oldagegroup)) i = 1;
                                if (GraphicalCheckBoxTelepulesenkent.Checked && !row["Telepules"].ToString().Equals(oldtelepules)) i = 1;
                            }
                            row["rank"] = i;
                            oldrokoniag = row["RokoniAg"].ToString();
                            oldagegroup = row["AGEGROUP"].ToString();
                            olddb = row["db"].ToString();
                            oldtelepules = row["Telepules"].ToString();
                            i++;
                        }
                        // Marks the edited rows as unchanged before the table is stored.
                        dtXX.AcceptChanges();
                    }

                    // Same renumbering for the module 14 statistic of type 15, driven by the Gyod
                    // checkboxes.
                    if (DropDownListListaTipus.SelectedValue == "15" && MyMasterPage.getModulID() == 14)  // juttatási statisztika sorba rendezés csoportosítás
                    {
                        int i = 1;
                        string oldrokoniag = null;
                        string oldagegroup = null;
                        string olddb = null;
                        string oldtelepules = null;

                        foreach (DataRow row in dtXX.Rows)
                        {
                            if (i != 1)
                            {
                                if (GraphicalCheckBoxRokoniAgGyod.Checked && !row["RokoniAg"].ToString().Equals(oldrokoniag)) i = 1;
                                if (GraphicalCheckBoxKoronkentGyod.Checked && !row["AGEGROUP"].ToString().Equals(oldagegroup)) i = 1;
                                if (GraphicalCheckBoxTelepulesenkentGyod.Checked && !row["Telepules"].ToString().Equals(oldtelepules)) i = 1;
                            }
                            row["rank"] = i;
                            oldrokoniag = row["RokoniAg"].ToString();
                            oldagegroup = row["AGEGROUP"].ToString();
                            olddb = row["db"].ToString();
                            oldtelepules = row["Telepules"].ToString();
                            i++;
                        }
                        dtXX.AcceptChanges();
                    }

                    // The stored table is what the report reads, keyed by the module id from
                    // WebIKSZ.getModulIDStat.
                    Store.storeReportParams<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dtXX);
                }
                else
                {
                    // The vansel=false path uses sqlOB. Only sqlOD has its {1} marker removed, so
                    // '{1} FROM EllFelvetel F ...' becomes ' FROM EllFelvetel F ...', while the
                    // {1} in sqlOB stays in the text handed over with true as the last argument.
                    DataTable dtXX = selectAllDatabase(sqlOB + sqlOD.Replace("{1}", "") + sqlOG + sqlOE + toOuterJ, totalsor, vissza, true);

                    Store.storeReportParams<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dtXX);
                }
            }
            catch (NincsAdatBazisException)
            {
                // Each known exception maps to its own message control and text and ends the
                // method with false.
                MessageControlJogcimek.myInitPage(false, "Nem választott ki települést! ", "200");
                return false;
            }
            catch (NincsJogcimException)
            {
                MessageControlJogcimek.myInitPage(false, "Nem választott ki jogcímet! ", "200");
                return false;
            }
            catch (NincsAdatException)
            {
                MessageControlLista.myInitPage(false, "Nincs megjelenítendő adat", "200");
                return false;
            }
            catch (NincsEsedekesDatumException)
            {
                MessageControlLista.myInitPage(false, "Az esedékesség dátumát kötelező megadni", "200");
                return false;
            }
            catch (Exception err)
            {
                // Administrators get the exception rethrown. Everyone else gets a generic message
                // and false.
                if (MyMasterPage.IsAdmin) throw err;
                MessageControlLista.myInitPage(false, "Hibás lekérdezés", "200");
                return false;
            }
            // Reached only after a DataTable or a KovetelesekDatas has been stored.
            return true;
        }
    }
}
