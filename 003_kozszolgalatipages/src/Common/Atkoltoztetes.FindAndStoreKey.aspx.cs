/*
 * Gathers every name and ID that the clients chosen for transfer refer to, such as code-table
 * entries, settlements, streets, legal persons and case workers. Each name and source ID is
 * handed, with the target connection, to the wider findAndStoreKey overload. The method first
 * requires the current user to exist in the target admuser table. It then reads client, address
 * and provision rows through a second connection, and also reads tables held by adatok and values
 * typed on the page. Request IDs collected on the way are queried last and registered through
 * adatok.addGyhivkerelemIDs; refreshBeChanged and refreshInsertedData run after the second
 * connection is closed.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using static kozszolgalati.Fuggvenyek;
using System.Diagnostics.Eventing.Reader;
using static kozszolgalati.pages.Szoc.WinIKSZ;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// conTarget is used for the user check and is passed unchanged to every overload call,
        /// while all source-side queries go through the connection opened below. The method has no
        /// result: its work is the overload calls, the ID registration and the closing refreshes.
        /// An exception from any step, including the deliberate one for a missing user, leaves the
        /// method at that point, so calls made before it are not undone here.
        /// </summary>
        private void findAndStoreKey(SqlConnection conTarget)
        {
            // The three ID lists differ only in the two flags (true/false, true/true, false/true);
            // all use the same represented-person ID and transport-type index from the page. Later
            // code strips the first character with Substring(1), so a non-null list is expected to
            // start with a separator, e.g. ",12,15". A null list skips its whole block.
            String UgyfelIDsSEparate = adatok.getUgyfelIDsSEparate(true, false, InputPairsButtonKepviseltID.TextId, InputDropDownTrasportType.SelectedIndex);
            String UgyfelIDsSEparateAnope = adatok.getUgyfelIDsSEparate(true, true, InputPairsButtonKepviseltID.TextId, InputDropDownTrasportType.SelectedIndex);
            String UgyfelIDsSEparateNemAnope = adatok.getUgyfelIDsSEparate(false, true, InputPairsButtonKepviseltID.TextId, InputDropDownTrasportType.SelectedIndex);

            String ModulID = MyMasterPage.getModulID().ToString();

            // Apostrophes in the user name are doubled before the name goes into the quoted
            // literal, so a name containing ' becomes '' and the literal stays closed. A null
            // UserName becomes an empty string rather than failing on Replace.
            String sqlvalamiadminid = String.Format("SELECT TOP 1 UserID FROM admuser WHERE FelhNev='{0}'"
            , (MyMasterPage.UserName ?? "").Replace("'", "''"));
            // This lookup runs against conTarget, not the source connection, so it checks that the
            // logged-in user exists at the destination. A result of 0 is treated below as "not
            // found".
            int admin_userid = DBFuncs.getValueFromSqlCon<int>(conTarget,sqlvalamiadminid, null
                    , "UserID", false, TextAdminStatic(Page), 0);
            // Stopping here, before the second connection is opened, means no overload call has
            // run yet when the user is missing.
            if (admin_userid == 0)
            {
                // The label is set before the throw so the page can show the reason even though
                // the exception ends the method; the same text is used as the exception message.
                LabelTransferError.Text = "A felhasználó hiányzik a cél településen!";
                throw new Exception("A felhasználó hiányzik a cél településen!");
            }

            // Every source-side read from here to the end of the method, including the getkeyTable
            // sections and the final request query, sits inside this using block. The connection
            // is disposed before refreshBeChanged and refreshInsertedData run.
            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                // A SqlConnection created just above starts Closed, so in practice Open runs; the
                // check only avoids calling Open on an already open connection.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                // The column side is upper-cased and trimmed while the literal is only trimmed, so
                // the match relies on the literal already being upper case. The value is read
                // through the source connection and is later sent as the OrszagID extra value for
                // settlement lookups.
                String sqlcimOSZ = "SELECT TOP 1 OrszagID FROM CimOrszag WHERE UPPER(LTRIM(RTRIM(OrszagNev)))=LTRIM(RTRIM('MAGYARORSZÁG'))";
                // cimOSZ is converted with ToString() at each use, so whatever this call returns
                // when no row matches is passed on as its text form.
                Int32 cimOSZ = DBFuncs.getValueFromSqlCon<Int32>(con,sqlcimOSZ, null
                , "OrszagID", false, TextAdminStatic(Page), 0);

                // The client master-data block, its code lookups and one currency lookup run only
                // when this list exists.
                if (UgyfelIDsSEparateAnope != null)
                {
                    // Every join is LEFT OUTER, so a client row is kept even when a code is
                    // missing; the missing name then comes back as DBNull and ToString() turns it
                    // into an empty string. Substring(1) drops the leading separator: ",12,15"
                    // becomes "12,15" inside IN (...).
                    String SQLCustomers = String.Format(@"
                        SELECT T.MEGNEVEZES AS Titulus 
                            ,MT.MEGNEVEZES AS MoTart
                            ,CT.Megnevezes AS CimTipus
                            ,J.SzeJogallas AS Jogallas
                            ,V.MEGNEVEZES AS Vegzetts
                            ,SZK.MEGNEVEZES AS Szakkepz
                            ,CSA.MEGNEVEZES AS CsaladiAll
                            ,SZH.TelepulesNev AS SzuletesiHely
                            ,ALLAM.MEGNEVEZES AS Allampolg
                            ,GA.MEGNEVEZES AS GazdAkt
                            ,MNY.MEGNEVEZES AS NyugdijP
                            ,MT.Modul AS MTModul
                            ,MT.Ours AS MTOurs
                            ,CT.Modul AS CTModul
                            ,CT.Ours AS CTOurs
                            ,SZK.FEORszam AS SZKFeor
                            ,SZK.Ours AS SZKOurs
                            ,CSA.Ours AS CSAOurs
                            ,ALLAM.Ours AS ALLAMOurs
                            ,ALLAM.AllampolgarsagKod AS ALLAMKod
                            ,GA.Ours AS GAOurs
                            ,SZH.IrSzam AS SZHIrSzam
                            ,SZH.Ours AS SZHOurs
                            ,U.TitulusID
                            ,U.MoTartozkodasJogcimID
                            ,U.UtalasiCimTipus
                            ,U.JogallasID
                            ,U.VegzettsegID
                            ,U.SzakkepzettsegID
                            ,U.CsaladiAllapot
                            ,U.CsalAllapot
                            ,U.SzulHely
                            ,U.AllampolgarsagID
                            ,U.GazdasagiAktivitasID
                            ,U.MaganNyugdijPID
                        FROM
                        (SELECT * FROM SzeUgyfel WHERE UgyfelID IN ({0})) U
                        LEFT OUTER JOIN SzeTitulus T ON T.ID=U.TitulusID
                        LEFT OUTER JOIN SzeMoTartozkodasJogcim MT ON MT.ID=U.MoTartozkodasJogcimID
                        LEFT OUTER JOIN CimTipus CT ON CT.ID=U.UtalasiCimTipus
                        LEFT OUTER JOIN SzeJogallas J ON J.JogallasID=U.JogallasID
                        LEFT OUTER JOIN SzeVegzettseg V ON V.ID=U.VegzettsegID
                        LEFT OUTER JOIN SzeSzakkepzettseg SZK ON SZK.ID=U.SzakkepzettsegID
                        LEFT OUTER JOIN SzeCsalAllapot CSA ON CSA.ID=U.CsalAllapot
                        LEFT OUTER JOIN CimTelepules SZH ON SZH.TelepulesID=U.SzulHely
                        LEFT OUTER JOIN SzeAllampolgarsag ALLAM ON ALLAM.ID=U.AllampolgarsagID
                        LEFT OUTER JOIN SzeGazdasagiAktivitas GA ON GA.ID=U.GazdasagiAktivitasID
                        LEFT OUTER JOIN SzeMaganNyugdijP MNY ON MNY.ID=U.MaganNyugdijPID
                        
                    ", UgyfelIDsSEparateAnope.Substring(1));
                    // Each returned row is one client, with both the display names from the joined
                    // code tables and the raw foreign keys from SzeUgyfel; both are needed because
                    // the calls below pass the name together with the source ID.
                    DataTable SQLCustomersTable = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLCustomers, null
                            ,null,null, TextAdminStatic(Page), 0);

                    // Every client row triggers the same fixed list of lookups, so two clients
                    // sharing a title hand the same name/ID pair to the overload twice.
                    foreach (DataRow row in SQLCustomersTable.Rows)
                    {
                        // Argument order used throughout: display value, name column, key column,
                        // table, Hungarian caption, extra filter, source ID, display prefix, extra
                        // column list and flag. A title needs no filter, prefix or extra columns.
                        findAndStoreKey(conTarget,row["Titulus"].ToString(), "MEGNEVEZES", "ID", "SzeTitulus", "Titulus"
                            , null, row["TitulusID"].ToString(), null, null, true);
                        // The two arrays are parallel: "Modul" pairs with the joined module value,
                        // "Ours" with a 0/1 text. The Ours rule maps DBNull or false to "0" and
                        // true to "1", so a NULL MTOurs sends "0".
                        findAndStoreKey(conTarget, row["MoTart"].ToString(), "MEGNEVEZES", "ID", "SzeMoTartozkodasJogcim", "Tartózkodási jogcím"
                                , null, row["MoTartozkodasJogcimID"].ToString(), null, null, true
                                ,new String[] {"Modul","Ours" }
                                , new String[] {row["MTModul"].ToString(),(row["MTOurs"]==DBNull.Value 
                                                                            || Convert.ToBoolean(row["MTOurs"])==false)
                                                                            ?"0":"1",});
                        // When the joined Modul is NULL a fixed constant is sent in its place; the
                        // same constant appears in the other address-type calls, so the three
                        // places must change together. Ours follows the DBNull/false to "0" rule.
                        findAndStoreKey(conTarget, row["CimTipus"].ToString(), "Megnevezes", "ID"
                                , "CimTipus", "Cím típus", null, row["UtalasiCimTipus"].ToString(), null, null, true
                                , new String[] {"Modul","Ours"}
                                , new String[] {row["CTModul"]==DBNull.Value?"4128767":row["CTModul"].ToString()
                                                ,(row["CTOurs"]==DBNull.Value 
                                                        || Convert.ToBoolean(row["CTOurs"])==false)
                                                        ?"0":"1",});
                        // The name column passed is SzeJogallas, matching the J.SzeJogallas column
                        // the query reads, and the key column is JogallasID rather than ID.
                        findAndStoreKey(conTarget, row["Jogallas"].ToString(), "SzeJogallas", "JogallasID", "SzeJogallas", "Jogállás"
                                , null, row["JogallasID"].ToString(), null, null, true);
                        // Education is passed with names and IDs only, like the title lookup.
                        findAndStoreKey(conTarget, row["Vegzetts"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeVegzettseg", "Végzettség", null, row["VegzettsegID"].ToString(), null, null, true);
                        // Both arrays keep two entries in every case. With a FEOR number of, say,
                        // 5131 they send ("Ours","FEORszam") and ("0" or "1","5131"); without one
                        // the second entries are null on both sides, so the column name and its
                        // value go missing together.
                        findAndStoreKey(conTarget, row["Szakkepz"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeSzakkepzettseg", "Szakképzettség", null, row["SzakkepzettsegID"].ToString(), null, null, true
                                , new String[] {"Ours"
                                                ,row["SZKFeor"]==DBNull.Value?null:"FEORszam"}
                                , new String[] {(row["SZKOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["SZKOurs"])==false)
                                                    ?"0":"1"
                                                    ,row["SZKFeor"]==DBNull.Value?null:row["SZKFeor"].ToString()});
                        // The source ID comes from CsalAllapot, the column the CSA join uses, not
                        // from the CsaladiAllapot column that the query also selects.
                        findAndStoreKey(conTarget, row["CsaladiAll"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeCsalAllapot", "Családi állapot", null, row["CsalAllapot"].ToString(), null, null, true
                                , new String[] {"Ours"}
                                , new String[] {(row["CSAOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["CSAOurs"])==false)
                                                    ?"0":"1"});
                        // A missing postal code is sent as the text "NULL" rather than a null
                        // reference, unlike the FEOR case above. OrszagID always receives the
                        // country ID found at the start, whatever the birthplace is.
                        findAndStoreKey(conTarget, row["SzuletesiHely"].ToString(), "TelepulesNev", "TelepulesID"
                                , "CimTelepules", "Születési hely", null, row["SzulHely"].ToString(), null, null, true
                                , new String[] {"IrSzam","Ours","OrszagID"}
                                , new String[] {row["SZHIrSzam"]==DBNull.Value?"NULL":row["SZHIrSzam"].ToString()
                                                ,(row["SZHOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["SZHOurs"])==false)
                                                    ?"0":"1"
                                                ,cimOSZ.ToString()});
                        // Citizenship is the only call here with a second pair of arrays:
                        // AllampolgarsagKod with the joined code. A NULL code becomes an empty
                        // string through ToString(), not "NULL".
                        findAndStoreKey(conTarget, row["Allampolg"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeAllampolgarsag", "Állampolgárság", null, row["AllampolgarsagID"].ToString(), null, null, true
                                , new String[] {"Ours"}
                                , new String[] {(row["ALLAMOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["ALLAMOurs"])==false)
                                                    ?"0":"1"}
                                , new String[] {"AllampolgarsagKod"}
                                , new String[] {row["ALLAMKod"].ToString()});
                        // Economic activity sends only the Ours flag, using the same DBNull/false
                        // to "0" rule.
                        findAndStoreKey(conTarget, row["GazdAkt"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeGazdasagiAktivitas", "Gazdasági aktivitás", null, row["GazdasagiAktivitasID"].ToString(), null, null, true
                                , new String[] {"Ours"}
                                , new String[] {(row["GAOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["GAOurs"])==false)
                                                    ?"0":"1"});
                        // The private-pension fund is passed with name and ID only.
                        findAndStoreKey(conTarget, row["NyugdijP"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeMaganNyugdijP", "Magánnyugdíj", null, row["MaganNyugdijPID"].ToString(), null, null, true);
                    }

                    // The currency is matched by the short name "HUF" with no source ID at all. It
                    // runs once after the client loop, still inside the client block, so it only
                    // happens when that list exists.
                    findAndStoreKey(conTarget,"HUF", "RovidNev", "PenznemID"
                            , "Penznem", "Pénznem", null, null, null, null, true);
                }

                // The address block uses the third list, built with the first flag false, and runs
                // independently of the client block above.
                if (UgyfelIDsSEparateNemAnope != null)
                {
                    // One row per stored address; street, address type and settlement names come
                    // from LEFT joins, so an address without a street yields an empty UtcaNev
                    // after ToString().
                    String SQLULakCim = String.Format(@"
                            SELECT UT.UtcaNev,CT.Megnevezes AS CimTipus,TEL.TelepulesNev,U.CimTipusID,U.TelepulesID,U.UtcaID 
                                ,CT.Modul AS CTModul
                                ,CT.Ours AS CTOurs
                                ,TEL.IrSzam AS TELIrSzam
                                ,TEL.Ours AS TELOurs
                            FROM 
                            (SELECT * FROM SzeUgyfelCim WHERE UgyfelID IN ({0})) U
                            LEFT OUTER JOIN CimUtca UT ON UT.UtcaID=U.UtcaID
                            LEFT OUTER JOIN CimTipus CT ON CT.ID=U.CimTipusID
                            LEFT OUTER JOIN CimTelepules TEL ON TEL.TelepulesID=U.TelepulesID
                        ", UgyfelIDsSEparateNemAnope.Substring(1));

                    DataTable SQLULakCimTable = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLULakCim, null
                            , null, null, TextAdminStatic(Page), 0);


                    // Unlike the client block, this result is checked for null and for zero rows
                    // before the loop.
                    if (SQLULakCimTable != null && SQLULakCimTable.Rows.Count > 0)
                    {

                        foreach (DataRow row in SQLULakCimTable.Rows)
                        {
                            // Same address-type call as for clients, but keyed by the address
                            // row's CimTipusID; the same fixed Modul constant and Ours rule apply.
                            findAndStoreKey(conTarget, row["CimTipus"].ToString(), "Megnevezes", "ID"
                                , "CimTipus", "Cím típus", null, row["CimTipusID"].ToString(), null, null, true
                                , new String[] {"Modul","Ours"}
                                , new String[] {row["CTModul"]==DBNull.Value?"4128767":row["CTModul"].ToString()
                                                ,(row["CTOurs"]==DBNull.Value 
                                                        || Convert.ToBoolean(row["CTOurs"])==false)
                                                        ?"0":"1"});
                            // Settlement names repeat across postal codes, so the postal code is
                            // sent both as an extra SQL condition and as a display prefix. With
                            // TELIrSzam 1234 the filter is " AND IrSzam='1234'" and the prefix
                            // "1234 - ". A NULL code gives " AND IrSzam=''" in the filter but
                            // "NULL" in the extra values.
                            findAndStoreKey(conTarget, row["TelepulesNev"].ToString(), "TelepulesNev"
                                , "TelepulesID", "CimTelepules", "Település"
                                , String.Format(" AND IrSzam='{0}'",row["TELIrSzam"].ToString().Replace("'", "''"))
                                , row["TelepulesID"].ToString()
                                , String.Format("{0} - ",row["TELIrSzam"].ToString())
                                , null, true
                                , new String[] {"IrSzam","Ours","OrszagID"}
                                , new String[] {row["TELIrSzam"]==DBNull.Value?"NULL":row["TELIrSzam"].ToString()
                                                ,(row["TELOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["TELOurs"])==false)
                                                    ?"0":"1"
                                                ,cimOSZ.ToString()});
                            // A street is looked up only when the row has a street name; a NULL or
                            // empty name (both give length 0) skips it.
                            if(row["UtcaNev"].ToString().Length>0) {
                                findAndStoreKey(conTarget, row["UtcaNev"].ToString(), "UtcaNev", "UtcaID", "CimUtca", "Utca"
                                , null, row["UtcaID"].ToString(), null, null, true);
                            }
                        }
                    }
                }
                // Upper-casing the column makes the two upper-case literals match regardless of
                // stored case. TOP 1 without ORDER BY returns one of the matching rows if both
                // names exist.
                String SQLCimTipus = String.Format(@"SELECT TOP 1 * FROM CimTipus WHERE UPPER(Megnevezes) IN ('ÁLLANDÓ LAKCÍM','LAKÓHELY')");
                DataTable SQLCimTipusTable = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLCimTipus, null
                        ,null,null, TextAdminStatic(Page), 0);

                // The page-entered address is processed only when such an address type exists in
                // the source database; otherwise street, type and settlement from the form are all
                // skipped.
                if (SQLCimTipusTable != null && SQLCimTipusTable.Rows.Count > 0)
                {
                    // The street comes from the page field rather than a database row; trailing
                    // spaces are removed before sending, while the ID comes from the field's
                    // TextId.
                    if (InputPairsButtonUtcaNev.Text.Length > 0)
                    {
                        findAndStoreKey(conTarget, InputPairsButtonUtcaNev.Text.TrimEnd()
                            , "UtcaNev", "UtcaID", "CimUtca", "Utca", null, InputPairsButtonUtcaNev.TextId, null, null, true);
                    }

                    // The caption "Állandó lakcím" is sent as the display value whichever of the
                    // two names matched, together with that row's ID, the fixed Modul constant and
                    // Ours "1".
                    findAndStoreKey(conTarget, "Állandó lakcím", "Megnevezes", "ID"
                        , "CimTipus", "Cím típus"
                        , null, SQLCimTipusTable.Rows[0]["ID"].ToString(), null, null, true
                        , new String[] {"Modul","Ours"}
                        , new String[] {"4128767","1"});

                    // The page settlement is filtered by the page postal code; a null code is
                    // coalesced to "" in the filter, and apostrophes are doubled. The prefix uses
                    // the raw text, so a null code there gives " - ".
                    findAndStoreKey(conTarget, InputPairsButtonTelepulesNev.Text, "TelepulesNev"
                            , "TelepulesID", "CimTelepules", "Település"
                            , String.Format(" AND IrSzam='{0}'",(InputPairsSimpleIrSzam.Text ?? "").Replace("'", "''"))
                            , InputPairsButtonTelepulesNev.TextId
                            , String.Format("{0} - ",InputPairsSimpleIrSzam.Text)
                            , null, true);
                }

            // The household table is already held by adatok, so no query is needed. Its calls pass
            // false as the last flag, except the address-type call.
            if (adatok.Selected_HouseHold!=null && adatok.Selected_HouseHold.Rows.Count>0)
            {
                foreach (DataRow row in adatok.Selected_HouseHold.Rows)
                {
                    // Kinship branch per household member, name and ID only.
                    findAndStoreKey(conTarget, row["RokoniAg"].ToString(), "MEGNEVEZES", "ID", "SzeRokoniAg", "Rokoni ág"
                        , null, row["RokoniAgID"].ToString(), null, null, false);
                    // Housing-use code per household row, with name and ID only.
                    findAndStoreKey(conTarget, row["LakHaszn"].ToString(), "MEGNEVEZES", "ID"
                            , "SzeLakHasznalat", "Lakás használat", null, row["LakHasznalatID"].ToString()
                            , null, null, false);
                    // The address type here sends no Modul/Ours arrays, unlike the client and
                    // address rows above.
                    findAndStoreKey(conTarget, row["CimTipus"].ToString(), "Megnevezes", "ID"
                            , "CimTipus", "Cím típus", null, row["CimTipusID"].ToString(), null, null, true);
                    // Comfort level sends its Ours flag from the KonfOurs column, with the
                    // DBNull/false to "0" rule; the source ID comes from the Komfort column.
                    findAndStoreKey(conTarget, row["KomfortFok"].ToString(), "MEGNEVEZES", "ID"
                            , "SzeHaztartasKomfort", "Komfort", null, row["Komfort"].ToString(), null, null, false
                            , new String[] {"Ours"}
                            , new String[] {(row["KonfOurs"]==DBNull.Value 
                                                || Convert.ToBoolean(row["KonfOurs"])==false)
                                                ?"0":"1"});
                    // Family-composition code per household row.
                    findAndStoreKey(conTarget, row["CsaladiOssz"].ToString(), "MEGNEVEZES", "ID"
                            , "SzeCsaladiOsszetetel", "Családi összetétel", null, row["CsaladiOsszetetelID"].ToString()
                            , null, null, false);
                }
            }

            // Family members only contribute their kinship branch.
            if (adatok.Selected_Family!=null && adatok.Selected_Family.Rows.Count>0)
            {
                foreach (DataRow row in adatok.Selected_Family.Rows)
                {
                    findAndStoreKey(conTarget, row["RokoniAg"].ToString(), "MEGNEVEZES", "ID"
                        , "SzeRokoniAg", "Rokoni ág", null, row["RokoniAgID"].ToString(), null, null, false);
                }
            }

            // Request rows are read from adatok; each row leads to case worker, legal title, legal
            // person, currency, kinship, rejection reason and procedural-step lookups.
            if (adatok.Kerelem!=null && adatok.Kerelem.Rows.Count>0)
            {
                foreach (DataRow row in adatok.Kerelem.Rows)
                {
                    // Case workers are matched by DolgozoNev in the Dolgozo table, with the
                    // UgyintezoID column as source ID.
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev"
                                    ,"DolgozoID", "Dolgozo", "Ügyintéző"
                                    ,null, row["UgyintezoID"].ToString(),null,null, false);
                    // A legal title is narrowed by its benefit form and payment mode. EllFormaID
                    // goes in unquoted, while Folyositas is quoted with apostrophes doubled; e.g.
                    // 7 and "H" give " AND EllFormaID=7 AND Folyositas='H'". The form name is the
                    // display prefix, and "EllFormaID,Folyositas" fills the extra-column slot that
                    // other calls leave null.
                    findAndStoreKey(conTarget, row["JogcimTeljesNev"].ToString(),"JogcimTeljesNev", "JogcimID"
                                    ,"EllJogcim", "Jogcím", String.Format(" AND EllFormaID={0} AND Folyositas='{1}'"
                                                    , row["EllFormaID"].ToString(),row["Folyositas"].ToString().Replace("'", "''"))
                                    ,row["JogcimID"].ToString(),String.Format("{0} - ", row["EllForma"].ToString())
                                    ,"EllFormaID,Folyositas", false);
                    // The legal person named on the request, matched by Nev.
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["JogiSzemelyID"].ToString(), null, null, false);
                    // The HUF currency call repeats for every request row with identical
                    // arguments.
                    findAndStoreKey(conTarget,"HUF", "RovidNev", "PenznemID"
                                        , "Penznem", "Pénznem", null, null, null, null, true);
                    // Kinship branch of the request, sent with flag true, unlike the household and
                    // family calls above.
                    findAndStoreKey(conTarget, row["RokoniAg"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeRokoniAg", "Rokoni ág", null, row["RokoniAgID"].ToString()
                                , null, null,true);
                    // Rejection reasons use NEV as the name column.
                    findAndStoreKey(conTarget, row["ElutOka"].ToString(), "NEV", "ID"
                            , "EllElutasitasOka", "Elutasítás oka", null, row["ElutOkaID"].ToString(), null, null, true);
                    // Procedural steps of the request, matched by Megnevezes.
                    findAndStoreKey(conTarget, row["Cselekm"].ToString(), "Megnevezes", "ID"
                            , "EllKerelemEljarasiCselekmeny", "Eljárási cselekmény", null, row["EljarasiCselekmenyID"].ToString()
                            , null, null, true);
                }
            }
            // Collects request IDs as ",id" pieces from the provision rows and from the module
            // tables below; the final query strips the first comma. It is declared outside the
            // provision block because the module sections add to it as well.
            String stringSelectedProvisionsID = "";

            // The provision block collects intake IDs and then runs a series of follow-up queries
            // that all filter on them.
            if (adatok.Ellatas!=null && adatok.Ellatas.Rows.Count>0)
            {
                // FelvetelID values are collected here, one ",id" piece per provision row.
                String stringSelectedPropProvisionsID = "";
                // Currency is handed over once before the provision loop, not per row.
                findAndStoreKey(conTarget,"HUF", "RovidNev", "PenznemID"
                            , "Penznem", "Pénznem", null, null, null, null, true);

                foreach (DataRow row in adatok.Ellatas.Rows)
                {
                    // Every row appends a piece even if FelvetelID is empty, so two rows with 5
                    // and 9 give ",5,9".
                    stringSelectedPropProvisionsID += String.Format(",{0}",row["FelvetelID"].ToString());
                    // Only non-empty request IDs are added: rows with GyHivKerelemID 41, empty, 43
                    // add ",41,43".
                    stringSelectedProvisionsID += row["GyHivKerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["GyHivKerelemID"].ToString()):"";
                    // Case worker of the provision, same call shape as in the request loop.
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev"
                                    ,"DolgozoID", "Dolgozo", "Ügyintéző",null, row["UgyintezoID"].ToString(),null,null, false);
                    // Same legal-title call as in the request loop, filtered by benefit form and
                    // payment mode.
                    findAndStoreKey(conTarget, row["JogcimTeljesNev"].ToString(),"JogcimTeljesNev", "JogcimID"
                            , "EllJogcim", "Jogcím"
                            , String.Format(" AND EllFormaID={0} AND Folyositas='{1}'"
                                    , row["EllFormaID"].ToString(),row["Folyositas"].ToString().Replace("'", "''"))
                            ,row["JogcimID"].ToString(),String.Format("{0} - ", row["EllForma"].ToString())
                            ,"EllFormaID,Folyositas", false);

                    // An empty kinship name skips the lookup and writes DBNull back into the
                    // adatok.Ellatas row itself, so an empty string is replaced by DBNull for
                    // every later user of that table.
                    if(row["RokoniAg"].ToString().Length>0) {
                        findAndStoreKey(conTarget, row["RokoniAg"].ToString(), "MEGNEVEZES", "ID"
                            , "SzeRokoniAg", "Rokoni ág", null, row["RokoniAgID"].ToString(), null, null, true);
                    }
                    else {
                        row["RokoniAg"]=DBNull.Value;
                    }                    
                    // Termination reason, with MegszuntetesOka and MegszOkaID as name and key
                    // columns; blank values are normalised to DBNull like kinship.
                    if(row["MegszOka"].ToString().Length>0) {
                        findAndStoreKey(conTarget, row["MegszOka"].ToString(), "MegszuntetesOka", "MegszOkaID"
                            , "EllMegszuntetesOka", "Megszüntetés oka", null, row["MegszOkaID"].ToString(), null, null, true);
                    }
                    else {
                        row["MegszOka"]=DBNull.Value;
                    }
                    
                    // Other measure, looked up in EllIntezkedes; a blank value becomes DBNull in
                    // the row.
                    if(row["EgyebIntezkedes"].ToString().Length>0) {
                        findAndStoreKey(conTarget, row["EgyebIntezkedes"].ToString(), "EgyebIntezkedes", "EgyebIntezkedesID"
                            , "EllIntezkedes", "Intézkedés", null, row["EgyebIntezkedesID"].ToString(), null, null, true);
                    }
                    else {
                        row["EgyebIntezkedes"]=DBNull.Value;
                    }

                    // The row's UtalasTipusID is the source ID, while the target key column is
                    // PugyUtalasTipusID. This call runs even when the type name is empty.
                    findAndStoreKey(conTarget, row["PugyUtalasTipus"].ToString(), "PugyUtalasTipus", "PugyUtalasTipusID"
                                    ,"PugyUtalasTipus", "Utalás típus", null, row["UtalasTipusID"].ToString(), null, null, false);
                    // The legal representative is looked up only when named; otherwise the row's
                    // JogiSz is set to DBNull.
                    if(row["JogiSz"].ToString().Length>0) findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["JogiKepviseloID"].ToString(), null, null, false);
                    else{ 
                        row["JogiSz"]=DBNull.Value;
                    }
                    // The legal person tied to the intake uses PFelvJogiSzemelyID as its source
                    // ID; a blank name is set to DBNull in the row.
                    if(row["FelvJogiSz"].ToString().Length>0) findAndStoreKey(conTarget, row["FelvJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["PFelvJogiSzemelyID"].ToString(), null, null, false);
                    else{
                        row["FelvJogiSz"]=DBNull.Value;
                    }
                }
                // Because each provision row adds at least a comma, this holds whenever
                // adatok.Ellatas had a row, so the follow-up queries run for any non-empty
                // provision table.
                if (stringSelectedPropProvisionsID.Length>0)
                {
                    // Prescription rows with a measure set, joined to SzocDontes for the decision
                    // name; Substring(1) removes the leading comma of the intake list.
                    String SQLProv = String.Format(@"
                        SELECT D.Megnevezes AS MSzocDontes,E.* FROM EllEloiras E
                        LEFT OUTER JOIN SzocDontes D ON E.IntezkedesID=D.Id
                        WHERE FelvetelID IN ({0}) AND E.IntezkedesID IS NOT NULL
                        ", stringSelectedPropProvisionsID.Substring(1));
                    // Every follow-up query reuses the open source connection, and each result is
                    // checked for null and zero rows before its loop.
                    DataTable SQLProvTable1 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable1!=null && SQLProvTable1.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable1.Rows)
                        {
                            // Decision names are matched in SzocDontes, whose key column is Id,
                            // not ID.
                            findAndStoreKey(conTarget, row["MSzocDontes"].ToString(), "Megnevezes", "Id", "SzocDontes"
                                ,"Intézkedés", null, row["IntezkedesID"].ToString(), null, null, true);
                        }
                    }
                    // Deductions for the intakes, with the target legal person, deduction title
                    // and transfer type joined by name.
                    SQLProv = String.Format(@"
                        SELECT JS.Nev AS JogiSz,LJ.LevonasJogcim,PU.PugyUtalasTipus,L.* FROM PugyLevonas L
                        LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=L.CelJogiSzemelyID
                        LEFT OUTER JOIN LevonasJogcim LJ ON LJ.LevonasJogcimID=L.LevonasJogcimID
                        LEFT OUTER JOIN PugyUtalasTipus PU ON PU.PugyUtalasTipusID=L.PugyUtalasTipusID
                        WHERE FelvetelID IN ({0})
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable2 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable2!=null && SQLProvTable2.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable2.Rows)
                        {
                            // The deduction's target legal person, keyed by CelJogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev"
                                , "JogiSzemelyID", "JogiSzemely", "Jogi személy"
                                , null, row["CelJogiSzemelyID"].ToString()
                                , null, null, false);
                            // Deduction legal title, matched by name in LevonasJogcim.
                            findAndStoreKey(conTarget, row["LevonasJogcim"].ToString(), "LevonasJogcim"
                                    , "LevonasJogcimID", "LevonasJogcim", "Levonás jogcím"
                                    , null, row["LevonasJogcimID"].ToString()
                                    , null, null, false);
                            // Transfer type of the deduction, sent under the caption for deduction
                            // transfer types.
                            findAndStoreKey(conTarget, row["PugyUtalasTipus"].ToString(), "PugyUtalasTipus"
                                    , "PugyUtalasTipusID", "PugyUtalasTipus", "Levonás utalás típus"
                                    , null, row["PugyUtalasTipusID"].ToString()
                                    , null, null, false);
                        }
                    }
                    // Suspension rows that carry a reason, joined to the reason names.
                    SQLProv = String.Format(@"
                        SELECT D.SzunetOka,E.* FROM EllSzunet E
                        LEFT OUTER JOIN EllSzunetOka D ON E.SzunetOkaID=D.SzunetOkaID
                        WHERE FelvetelID IN ({0}) AND E.SzunetOkaID IS NOT NULL
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable3 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable3!=null && SQLProvTable3.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable3.Rows)
                        {
                            // Suspension reason names are sent with flag true.
                            findAndStoreKey(conTarget, row["SzunetOka"].ToString(), "SzunetOka"
                                    , "SzunetOkaID", "EllSzunetOka", "Szünetelés oka"
                                    , null, row["SzunetOkaID"].ToString()
                                    , null, null, true);
                        }
                    }
                    // Review rows that carry a termination reason, joined to EllMegszuntetesOka.
                    SQLProv = String.Format(@"
                        SELECT D.MegszuntetesOka,S.* FROM EllFelulvizsgalat S
                        LEFT OUTER JOIN EllMegszuntetesOka D ON S.MegszOkaID=D.MegszOkaID
                        WHERE FelvetelID IN ({0}) AND S.MegszOkaID IS NOT NULL
                        "
                        , stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable4 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable4!=null && SQLProvTable4.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable4.Rows)
                        {
                            // The caption text is passed exactly as written.
                            findAndStoreKey(conTarget, row["MegszuntetesOka"].ToString(), "MegszuntetesOka"
                                                , "MegszOkaID", "EllMegszuntetesOka", "Megszünntetés oka"
                                                , null, row["MegszOkaID"].ToString(), null, null, true);
                        }
                    }
                    // Financial records for the intakes; besides the lookups, their PugyID values
                    // drive the breakdown query below.
                    SQLProv = String.Format(@"
                        SELECT JS.Nev AS JogiSz,PU.PugyUtalasTipus,S.* FROM PugyPenzugy S
                        LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=S.CimzettJogiSzemelyID
                        LEFT OUTER JOIN PugyUtalasTipus PU ON PU.PugyUtalasTipusID=S.PugyUtalasTipusID
                        WHERE FelvetelID IN ({0})
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable5 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable5!=null && SQLProvTable5.Rows.Count>0)
                    {
                        // Collects financial record IDs the same way as the other lists, e.g.
                        // ",101,102".
                        String pugyID = "";
                        foreach (DataRow row in SQLProvTable5.Rows)
                        {
                            // Every financial row appends a piece, so the check below is true
                            // whenever this loop ran.
                            pugyID += String.Format(",{0}",row["PugyID"].ToString());
                            // The record's own transfer type, keyed by PugyUtalasTipusID.
                            findAndStoreKey(conTarget, row["PugyUtalasTipus"].ToString(), "PugyUtalasTipus"
                                                    , "PugyUtalasTipusID", "PugyUtalasTipus", "Levonás utalás típus"
                                                    , null, row["PugyUtalasTipusID"].ToString(), null, null, false);
                            // The addressee legal person of the financial record, keyed by
                            // CimzettJogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                                , "JogiSzemely", "Jogi személy", null, row["CimzettJogiSzemelyID"].ToString()
                                , null, null, false);
                        }
                        if(pugyID.Length>0){
                            // The CASE picks the transaction's transfer type when present, falls
                            // back to the breakdown's own type only when a transaction is linked,
                            // and otherwise gives NULL. The loop below uses the breakdown's
                            // PugyUtalasTipus and LevonasJogcim columns.
                            SQLProv = String.Format(@"
                                    SELECT CASE 
                                        WHEN TR.Utalas_Tipus IS NOT NULL THEN TR.Utalas_Tipus
                                        WHEN TR.Utalas_Tipus IS NULL AND BO.TranzakcioID IS NOT NULL THEN PU.PugyUtalasTipus
                                        ELSE NULL END AS Tranz_Utalas_Tipus,
                                        PU.PugyUtalasTipus,LJ.LevonasJogcim,BO.* FROM PugyPenzugyBontas BO
                                    LEFT OUTER JOIN PugyUtalasTipus PU ON PU.PugyUtalasTipusID=BO.UtalasTipusID
                                    LEFT OUTER JOIN PugyTranzakcio TR ON TR.TranzakcioID=BO.TranzakcioID
                                    LEFT OUTER JOIN LevonasJogcim LJ ON LJ.LevonasJogcimID=BO.BontasJogcimID
                                    WHERE PugyID IN ({0})
                                    ", pugyID.Substring(1));
                            // Breakdown rows for the collected financial records, read through the
                            // same source connection.
                            DataTable SQLProvTable8 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                                    ,null,null, TextAdminStatic(Page), 0);

                            if (SQLProvTable8!=null && SQLProvTable8.Rows.Count>0)
                            {
                                foreach (DataRow row in SQLProvTable8.Rows)
                                {
                                    // The breakdown stores its type in UtalasTipusID, which is
                                    // passed as the source ID.
                                    findAndStoreKey(conTarget, row["PugyUtalasTipus"].ToString()
                                                , "PugyUtalasTipus", "PugyUtalasTipusID", "PugyUtalasTipus", "Levonás utalás típus"
                                                , null, row["UtalasTipusID"].ToString(), null, null, false);
                                    // The breakdown's legal title comes from BontasJogcimID.
                                    findAndStoreKey(conTarget, row["LevonasJogcim"].ToString(), "LevonasJogcim"
                                    , "LevonasJogcimID", "LevonasJogcim", "Levonás jogcím"
                                    , null, row["BontasJogcimID"].ToString()
                                    , null, null, false);
                                }
                            }
                        }                        
                    }
                    // Returned payments for the intakes, with their reason, follow-up measure and
                    // transfer type joined by name.
                    SQLProv = String.Format(@"
                        SELECT O.Megnevezes AS VisszaErkezesOka,I.Megnevezes AS VisszaErkezesIntezkedese,PU.PugyUtalasTipus,S.* FROM PugyVisszaErkezo S
                        LEFT OUTER JOIN PugyVisszaErkezesOka O ON S.VisszaErkezesOkaID=O.ID
                        LEFT OUTER JOIN PugyVisszaErkezesIntezkedese I ON S.VisszaErkezesIntezkedeseID=I.ID
                        LEFT OUTER JOIN PugyUtalasTipus PU ON PU.PugyUtalasTipusID=S.UtalasTipusID
                        WHERE FelvetelID IN ({0}) 
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable9 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable9!=null && SQLProvTable9.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable9.Rows)
                        {
                            // Reason and measure tables are both keyed by ID and named by
                            // Megnevezes.
                            findAndStoreKey(conTarget, row["VisszaErkezesOka"].ToString(), "Megnevezes"
                                            , "ID", "PugyVisszaErkezesOka", "Visszaérkezés oka"
                                            , null, row["VisszaErkezesOkaID"].ToString(), null, null, true);
                            // The measure taken for the returned item, keyed by
                            // VisszaErkezesIntezkedeseID.
                            findAndStoreKey(conTarget, row["VisszaErkezesIntezkedese"].ToString()
                                            , "Megnevezes", "ID", "PugyVisszaErkezesIntezkedese"
                                            , "Visszaérkezés intézkedése", null
                                            , row["VisszaErkezesIntezkedeseID"].ToString()
                                            , null, null, true);
                            // Transfer type of the returned payment, sent under its own caption.
                            findAndStoreKey(conTarget, row["PugyUtalasTipus"].ToString()
                                            , "PugyUtalasTipus", "PugyUtalasTipusID", "PugyUtalasTipus"
                                            , "Visszaérkezés utalás típus", null, row["UtalasTipusID"].ToString()
                                            , null, null, false);
                        }
                    }

                    // Home support rows with their legal person and purpose-of-use names.
                    SQLProv = String.Format(@"
                        SELECT FC.MEGNEVEZES AS FelhasznalasiCel,JS.Nev AS JogiSz,S.* FROM GyHivOtthonTerTam S
                        LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=S.JogiSzemelyID
                        LEFT OUTER JOIN GyHivFelhasznalasiCel FC ON FC.ID=S.FelhasznalasiCelID
                        WHERE FelvetelID IN ({0}) 
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable10 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable10!=null && SQLProvTable10.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable10.Rows)
                        {
                            // The legal person of the home support row, keyed by JogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                                    , "JogiSzemely", "Jogi személy", null, row["JogiSzemelyID"].ToString()
                                    , null, null, false);
                            // Purpose of use, matched by MEGNEVEZES in GyHivFelhasznalasiCel.
                            findAndStoreKey(conTarget, row["FelhasznalasiCel"].ToString(), "MEGNEVEZES"
                                    , "ID", "GyHivFelhasznalasiCel", "Felhasználási cél", null
                                    , row["FelhasznalasiCelID"].ToString(), null, null, false);
                        }
                    }
                    // The same legal-person table is joined four times under aliases A to D, one
                    // per reference column, so each row can yield four lookups.
                    SQLProv = String.Format(@"
                        SELECT JSA.Nev AS JogiSzA,JSB.Nev AS JogiSzB,JSC.Nev AS JogiSzC,JSD.Nev AS JogiSzD,S.* FROM GyHivTartasdijMegelloleg S
                        LEFT OUTER JOIN JogiSzemely JSA ON JSA.JogiSzemelyID=S.JogiSzemelyID
                        LEFT OUTER JOIN JogiSzemely JSB ON JSB.JogiSzemelyID=S.BirJogiSzemelyID
                        LEFT OUTER JOIN JogiSzemely JSC ON JSC.JogiSzemelyID=S.MegszJogiSzemelyID
                        LEFT OUTER JOIN JogiSzemely JSD ON JSD.JogiSzemelyID=S.TovJogiSzemelyID
                        WHERE FelvetelID IN ({0}) 
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable11 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable11!=null && SQLProvTable11.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable11.Rows)
                        {
                            // A: the row's own legal person, JogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSzA"].ToString(), "Nev", "JogiSzemelyID"
                                    , "JogiSzemely", "Jogi személy", null, row["JogiSzemelyID"].ToString()
                                    , null, null, false);
                            // B: the court reference, BirJogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSzB"].ToString(), "Nev", "JogiSzemelyID"
                                    , "JogiSzemely", "Jogi személy", null, row["BirJogiSzemelyID"].ToString()
                                    , null, null, false);
                            // C: the legal person for termination, MegszJogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSzC"].ToString(), "Nev", "JogiSzemelyID"
                                    , "JogiSzemely", "Jogi személy", null, row["MegszJogiSzemelyID"].ToString()
                                    , null, null, false);
                            // D: the further legal person, TovJogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSzD"].ToString(), "Nev", "JogiSzemelyID"
                                    , "JogiSzemely", "Jogi személy", null, row["TovJogiSzemelyID"].ToString()
                                    , null, null, false);
                        }
                    }
                    // Only plus-info rows with a court legal person are read.
                    SQLProv = String.Format(@"
                        SELECT JS.Nev AS JogiSz,E.* FROM EllEloirasPlusInfo E
                        LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=E.BirJogiSzemelyID
                        WHERE FelvetelID IN ({0}) AND E.BirJogiSzemelyID IS NOT NULL
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable12 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable12!=null && SQLProvTable12.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable12.Rows)
                        {
                            // The court legal person from the plus-info row, keyed by
                            // BirJogiSzemelyID.
                            findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                                                , "JogiSzemely", "Jogi személy", null, row["BirJogiSzemelyID"].ToString()
                                                , null, null, false);
                        }
                    }
                    // The query names the ID column RokoniagID, while the loop reads "RokoniAgID";
                    // DataTable column lookup falls back to a case-insensitive match, so both
                    // refer to the same column.
                    SQLProv = String.Format(@"
                        SELECT JS.MEGNEVEZES AS RokoniAg,RokoniagID
                        FROM EllRSZSUgyfelParam S
                        LEFT OUTER JOIN SzeRokoniAg JS ON JS.ID=S.RokoniagID
                        WHERE FelvetelID IN ({0})
                        ", stringSelectedPropProvisionsID.Substring(1));
                    DataTable SQLProvTable13 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLProv, null
                            ,null,null, TextAdminStatic(Page), 0);

                    if (SQLProvTable13!=null && SQLProvTable13.Rows.Count>0)
                    {
                        foreach (DataRow row in SQLProvTable13.Rows)
                        {
                            findAndStoreKey(conTarget, row["RokoniAg"].ToString(), "MEGNEVEZES", "ID"
                                , "SzeRokoniAg", "Rokoni ág", null, row["RokoniAgID"].ToString(), null, null, false);
                        }
                    }
                }
            }
            // From here on the rows come from tables that adatok already holds, fetched by name
            // with getkeyTable, so they are not queried through the source connection.
            DataTable SQLProvTable = adatok.getkeyTable("GyHivEletpKjMain");
            if (SQLProvTable!=null && SQLProvTable.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTable.Rows)
                {
                    
                    // This module contributes its KerelemID to the request list; modules without
                    // this step add nothing to it.
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    // The issuing authority is matched as a legal person through HatGyHivatalID.
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    // The module's case worker, keyed by UgyintID.
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev"
                                    ,"DolgozoID", "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // This module adds no request IDs; only its authority and case worker are handed over.
            DataTable SQLProvTable2111 = adatok.getkeyTable("GyHivCsaladiPotTermMain");
            if (SQLProvTable2111!=null && SQLProvTable2111.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTable2111.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev"
                                    ,"DolgozoID", "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // Adds request IDs, then authority and case worker, like the first module.
            DataTable SQLProvTablex = adatok.getkeyTable("GyHivCsalFogMain");
            if (SQLProvTablex!=null && SQLProvTablex.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTablex.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString()
                            , null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // One request ID plus five legal persons, each read from its own name column and ID
            // column, plus the case worker.
            DataTable SQLProvTablea = adatok.getkeyTable("GyHivCsalJogallasMain");
            if (SQLProvTablea!=null && SQLProvTablea.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTablea.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["GJSUBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["SzervID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["JBGJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["B_HatHozGyamhID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["JCBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["C_BirosagID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["JDGJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["D_EsetiGKirGyamhID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["JDBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["D_BirosagID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // The legal person here comes from SegitoBirID; no request IDs are collected.
            DataTable SQLProvTableCselKep = adatok.getkeyTable("GyHivCselKepNemEriTamttDonHozlMain");
            if (SQLProvTableCselKep!=null && SQLProvTableCselKep.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableCselKep.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["SegitoBirID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // Request ID, authority and case worker, in the common pattern.
            DataTable SQLProvTableFoglalk = adatok.getkeyTable("GyHivGyermekFoglalkEngMain");
            if (SQLProvTableFoglalk!=null && SQLProvTableFoglalk.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableFoglalk.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // Authority and case worker only; no request IDs.
            DataTable SQLProvTableIskSzunet = adatok.getkeyTable("GyHivIskolaztatasiSzunetMain");
            if (SQLProvTableIskSzunet!=null && SQLProvTableIskSzunet.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableIskSzunet.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // This module only contributes its case worker.
            DataTable SQLProvTable6 = adatok.getkeyTable("GyHivJognyilCselkepKorlaMain");
            if (SQLProvTable6!=null && SQLProvTable6.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTable6.Rows)
                {
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // Case worker only.
            DataTable SQLProvTable7 = adatok.getkeyTable("GyHivNevezettGyamMain");
            if (SQLProvTable7!=null && SQLProvTable7.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTable7.Rows)
                {
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // This module uses HatJogiSzemelyID and UgyintezoID instead of the HatGyHivatalID and
            // UgyintID columns of its neighbours, and adds an extended-period legal person.
            DataTable SQLProvTableOrokbef = adatok.getkeyTable("GyhivOrokbefogadasElott");
            if (SQLProvTableOrokbef!=null && SQLProvTableOrokbef.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableOrokbef.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatJogiSzemelyID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["HosszabbJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HosszabbJogiSzemelyID"].ToString()
                                            , null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintezoID"].ToString(),null,null, false);
                }
            }
            // Request ID, authority and case worker, in the common pattern.
            DataTable SQLProvTableABC = adatok.getkeyTable("GyHivSzuloiHazElhagyasMain");
            if (SQLProvTableABC!=null && SQLProvTableABC.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableABC.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // The settlement here is sent without a postal-code filter or prefix, with LHTelepID
            // as source ID and the usual IrSzam/Ours/OrszagID extras.
            DataTable SQLProvTablezz = adatok.getkeyTable("GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain");
            if (SQLProvTablezz!=null && SQLProvTablezz.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTablezz.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["TelepulesNev"].ToString(), "TelepulesNev"
                                , "TelepulesID", "CimTelepules", "Település"
                                , null, row["LHTelepID"].ToString(),null,null, true
                                , new String[] {"IrSzam","Ours","OrszagID"}
                                , new String[] {row["TELIrSzam"]==DBNull.Value?"NULL":row["TELIrSzam"].ToString()
                                                ,(row["TELOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["TELOurs"])==false)
                                                    ?"0":"1"
                                                ,cimOSZ.ToString()});
                    // The street is checked by its ID column LHUtcaID rather than by name, so a
                    // street ID with an empty name still passes an empty name.
                    if(row["LHUtcaID"].ToString().Length>0) {
                        findAndStoreKey(conTarget, row["UtcaNev"].ToString(), "UtcaNev", "UtcaID"
                            , "CimUtca", "Utca", null, row["LHUtcaID"].ToString(), null, null, true);
                    }
                }
            }
            // Request ID, case worker and authority.
            DataTable SQLProvTableKulfTav = adatok.getkeyTable("GyHivVeglKulfTavMain");
            if (SQLProvTableKulfTav!=null && SQLProvTableKulfTav.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKulfTav.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                }
            }
            // Property addresses: settlement with extras, then the street only when a street name
            // exists.
            DataTable SQLProvTablem = adatok.getkeyTable("SzeIngatlanCim");
            if (SQLProvTablem!=null && SQLProvTablem.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTablem.Rows)
                {
                    findAndStoreKey(conTarget, row["TelepulesNev"].ToString(), "TelepulesNev"
                                , "TelepulesID", "CimTelepules", "Település"
                                , null, row["TelepulesID"].ToString(),null,null, true
                                 , new String[] {"IrSzam","Ours","OrszagID"}
                                , new String[] {row["TELIrSzam"]==DBNull.Value?"NULL":row["TELIrSzam"].ToString()
                                                ,(row["TELOurs"]==DBNull.Value 
                                                    || Convert.ToBoolean(row["TELOurs"])==false)
                                                    ?"0":"1"
                                                ,cimOSZ.ToString()});
                    if(row["UtcaNev"].ToString().Length>0) {
                        findAndStoreKey(conTarget, row["UtcaNev"].ToString(), "UtcaNev", "UtcaID"
                            , "CimUtca", "Utca", null, row["UtcaID"].ToString(), null, null, true);
                    }
                }
            }
           // Legal person from JogiSzemelyID and case worker from UgyintezoID; no request IDs.
           DataTable SQLProvTableGyamKir = adatok.getkeyTable("GyhivGyamKirendeles");
            if (SQLProvTableGyamKir!=null && SQLProvTableGyamKir.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableGyamKir.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            , "JogiSzemely", "Jogi személy", null, row["JogiSzemelyID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintezoID"].ToString(),null,null, false);
                }
            }
            // The school is matched as a legal person via IskID, and the pupil status sends its
            // Ours flag from STOurs.
            DataTable SQLProvTableF = adatok.getkeyTable("GyHivIgazolatlanJelzesek");
            if (SQLProvTableF!=null && SQLProvTableF.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableF.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["IskID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["TStatusz"].ToString(), "Nev", "ID"
                            , "GyHivKodTanuloiStatusz", "Tanulói státusz", null, row["TanuloStatusz"].ToString(),null, null, true
                            , new String[] {"Ours"}
                            , new String[] {(row["STOurs"]==DBNull.Value 
                                                || Convert.ToBoolean(row["STOurs"])==false)
                                                ?"0":"1"});
                }
            }
            // Request ID, case worker and authority.
            DataTable SQLProvTableKS = adatok.getkeyTable("GyHivHazKotEng");
            if (SQLProvTableKS!=null && SQLProvTableKS.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                }
            }
            // Adds the acting court as a legal person, read from EljaroBirID.
            DataTable SQLProvTableKS2 = adatok.getkeyTable("GyHivCsalBelEr");
            if (SQLProvTableKS2!=null && SQLProvTableKS2.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS2.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["EljaroBirID"].ToString(), null, null, false);
                }
            }
            // Four references but no request IDs: case worker, authority, care institution and
            // transferring authority.
            DataTable SQLProvTableKS2B = adatok.getkeyTable("GyHivOrokbefGyerOrokbefNyilvMain");
            if (SQLProvTableKS2B!=null && SQLProvTableKS2B.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS2B.Rows)
                {
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["GondIntezmenyID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ATMJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["AtmNevHatGyHivatalID"].ToString(), null, null, false);
                }
            }
            // Request ID, case worker, authority and the terminating authority from MegszHatSzerv.
            DataTable SQLProvTableKS3 = adatok.getkeyTable("GyHivGyamGondAlattMain");
            if (SQLProvTableKS3!=null && SQLProvTableKS3.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS3.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["MHSZJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["MegszHatSzerv"].ToString(), null, null, false);
                }
            }
            // Request ID, case worker, authority and the placement legal person from
            // ElhelyezesNemTermID.
            DataTable SQLProvTableKS4 = adatok.getkeyTable("GyHivUtogondozoiMain");
            if (SQLProvTableKS4!=null && SQLProvTableKS4.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS4.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["ElhelyezesNemTermID"].ToString(), null, null, false);
                }
            }
            // Request ID, case worker, authority and the court from BirosagID.
            DataTable SQLProvTableKS5 = adatok.getkeyTable("GyHivNevFelugyeletMain");
            if (SQLProvTableKS5!=null && SQLProvTableKS5.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS5.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["BirosagID"].ToString(), null, null, false);
                }
            }
            // Six legal-person references per row, each name column paired with its own ID column,
            // plus the case worker and request ID.
            DataTable SQLProvTableKS6 = adatok.getkeyTable("GyHivIdeiglHatElhMain");
            if (SQLProvTableKS6!=null && SQLProvTableKS6.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS6.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["SZJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["SzuloiMegsz_BirosagID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["GIJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["Gondozas_IntezmenyID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["GLJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["Gondozas_LakasOtthonID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["EBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["Elh_BirosagID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["EMJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["ElhMegvalt_GyHivID"].ToString(), null, null, false);
                }
            }
            // Besides the legal persons for school, dormitory and kindergarten, two statistics
            // code tables receive a KshID extra column.
            DataTable SQLProvTableKS7 = adatok.getkeyTable("GyHivVedelembeVetelMain");
            if (SQLProvTableKS7!=null && SQLProvTableKS7.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS7.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["IskolaID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["KOLJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["KollegiumID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["OVIJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["OviID"].ToString(), null, null, false);
                    // The protection reason sends its KshID from OkaKSH; a NULL becomes an empty
                    // string.
                    findAndStoreKey(conTarget, row["VedOKA"].ToString(), "Nev", "ID"
                            , "GyHivKodVedelembeVetelOka", "Védelembevétel oka", null, row["KshVedVetOkaID"].ToString(), null, null, true
                            , new String[] {"KshID"}
                            , new String[] {row["OkaKSH"].ToString()});
                    // The review outcome sends its KshID from KimKSH.
                    findAndStoreKey(conTarget, row["VedKIM"].ToString(), "Nev", "ID"
                            , "GyHivKodFelulvKimenetele", "Felülvizsgálat kimenetele", null, row["KshFelulvKimenetelID"].ToString(), null, null, true
                            , new String[] {"KshID"}
                            , new String[] {row["KimKSH"].ToString()});
                }
            }
            // Case worker only.
            DataTable SQLProvTableKS8 = adatok.getkeyTable("GyHivKkVagyoniMain");
            if (SQLProvTableKS8!=null && SQLProvTableKS8.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS8.Rows)
                {
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                }
            }
            // Request ID, case worker, authority, guardianship court and terminating authority.
            DataTable SQLProvTableKS9 = adatok.getkeyTable("GyHivGondnoksagMain");
            if (SQLProvTableKS9!=null && SQLProvTableKS9.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS9.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["GondnTipBirosagID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["MSZJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["MegszHatSzerv"].ToString(), null, null, false);
                }
            }
            // Two reason columns, NevelesElozmeny and NevelesVetOka, both point into
            // GyHivNevelesVetOka and each brings its own KshID and AtmenetiTartos values.
            DataTable SQLProvTableKS10 = adatok.getkeyTable("GyHivNevelesbeVettMain");
            if (SQLProvTableKS10!=null && SQLProvTableKS10.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS10.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                    findAndStoreKey(conTarget, row["ELBJogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["ElhelyezesNemTermID"].ToString(), null, null, false);
                    // The termination reason sends its Ours flag from MegszokaOurs.
                    findAndStoreKey(conTarget, row["MegszokaNev"].ToString(), "Nev", "ID"
                            , "GyHivNevelesVetMegszoka", "Nevelésbe vétel megszüntetésének oka", null, row["Megszoka"].ToString(), null, null, true
                            , new String[] {"Ours"}
                            , new String[] {(row["MegszokaOurs"]==DBNull.Value 
                                                || Convert.ToBoolean(row["MegszokaOurs"])==false)
                                                ?"0":"1"});
                    // The background reason uses the NVE-prefixed columns.
                    findAndStoreKey(conTarget, row["NVENev"].ToString(), "Nev", "ID"
                            , "GyHivNevelesVetOka", "Nevelésbe vétel oka", null, row["NevelesElozmeny"].ToString(), null, null, true
                            , new String[] {"KshID","AtmenetiTartos"}
                            , new String[] {row["NVEKshID"].ToString(),row["NVEAtmT"].ToString()});
                    // The reason for taking into care uses the NVO-prefixed columns.
                    findAndStoreKey(conTarget, row["NVONev"].ToString(), "Nev", "ID"
                            ,"GyHivNevelesVetOka", "Nevelésbe vétel oka", null, row["NevelesVetOka"].ToString(), null, null, true
                            , new String[] {"KshID","AtmenetiTartos"}
                            , new String[] {row["NVOKshID"].ToString(),row["NVOAtmT"].ToString()});
                }
            }
            // Reason rows keyed by OkaID, sent to the same code table with the same two extras.
            DataTable SQLProvTableKS10i = adatok.getkeyTable("GyHivNevVetOkok");
            if (SQLProvTableKS10i!=null && SQLProvTableKS10i.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS10i.Rows)
                {
                    findAndStoreKey(conTarget, row["NVONev"].ToString(), "Nev", "ID"
                            , "GyHivNevelesVetOka", "Nevelésbe vétel oka", null, row["OkaID"].ToString(), null, null, true
                            , new String[] {"KshID","AtmenetiTartos"}
                            , new String[] {row["NVOKshID"].ToString(),row["NVOAtmT"].ToString()});
                }
            }
            // Request ID, case worker and authority.
            DataTable SQLProvTableKS11 = adatok.getkeyTable("GyHivSzuloiKapcsolatt");
            if (SQLProvTableKS11!=null && SQLProvTableKS11.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS11.Rows)
                {
                    stringSelectedProvisionsID += row["KerelemID"].ToString().Length>0
                                                    ?String.Format(",{0}",row["KerelemID"].ToString()):"";
                    findAndStoreKey(conTarget, row["DolgozoNev"].ToString(),"DolgozoNev", "DolgozoID"
                                    , "Dolgozo", "Ügyintéző",null, row["UgyintID"].ToString(),null,null, false);
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HatGyHivatalID"].ToString(), null, null, false);
                }
            }
            // Only the legal person from MJogiszID.
            DataTable SQLProvTableKS12 = adatok.getkeyTable("GyHivIdeiglHatElhMegv");
            if (SQLProvTableKS12!=null && SQLProvTableKS12.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS12.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["MJogiszID"].ToString(), null, null, false);
                }
            }
            // Protection reasons keyed by FOkaID, with KshID as the only extra column.
            DataTable SQLProvTableKS13 = adatok.getkeyTable("GyHivVedelembeVetelOkok");
            if (SQLProvTableKS13!=null && SQLProvTableKS13.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS13.Rows)
                {
                    findAndStoreKey(conTarget, row["NVONev"].ToString(), "Nev", "ID"
                            , "GyHivKodVedelembeVetelOka", "Védelembe vétel oka", null, row["FOkaID"].ToString(), null, null, true
                            , new String[] {"KshID"}
                            , new String[] {row["NVOKshID"].ToString()});
                }
            }
            // Ordered measures keyed by FElrIntID, with a KshID extra.
            DataTable SQLProvTableKS14 = adatok.getkeyTable("GyHivVedVetElrendeltIntezkedesek");
            if (SQLProvTableKS14!=null && SQLProvTableKS14.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS14.Rows)
                {
                    findAndStoreKey(conTarget, row["NVONev"].ToString(), "Nev", "ID"
                            , "GyHivKodVedVetElrendeltInt", "Elrendelt intézkedések", null, row["FElrIntID"].ToString(), null, null, true
                            , new String[] {"KshID"}
                            , new String[] {row["NVOKshID"].ToString()});
                }
            }
            // Both family-allowance tables below use the same form code table, keyed here by
            // SzamaFormaID and below by Forma, and read the Ours flag from CTOurs.
            DataTable SQLProvTableKS14b = adatok.getkeyTable("GyHivCsaladiPotlekSzamadas");
            if (SQLProvTableKS14b!=null && SQLProvTableKS14b.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS14b.Rows)
                {
                    findAndStoreKey(conTarget, row["NVONev"].ToString(), "Nev", "ID"
                            , "GyHivKodCsalPotlekForma", "Családi pótlék forma", null, row["SzamaFormaID"].ToString(), null, null, true
                            , new String[] {"Ours"}
                            , new String[] {(row["CTOurs"]==DBNull.Value 
                                                || Convert.ToBoolean(row["CTOurs"])==false)
                                                ?"0":"1"});
                }
            }
            DataTable SQLProvTableKS14c = adatok.getkeyTable("GyHivCsaladiPotlekPenzfelhTerv");
            if (SQLProvTableKS14c!=null && SQLProvTableKS14c.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS14c.Rows)
                {
                    findAndStoreKey(conTarget, row["NVONev"].ToString(), "Nev", "ID"
                            , "GyHivKodCsalPotlekForma", "Családi pótlék forma", null, row["Forma"].ToString(), null, null, true
                            , new String[] {"Ours"}
                            , new String[] {(row["CTOurs"]==DBNull.Value 
                                                || Convert.ToBoolean(row["CTOurs"])==false)
                                                ?"0":"1"});
                }
            }
            // Review office as legal person, from HivatalID.
            DataTable SQLProvTableKS14d = adatok.getkeyTable("GyHivFelulv");
            if (SQLProvTableKS14d!=null && SQLProvTableKS14d.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS14d.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["HivatalID"].ToString(), null, null, false);
                }
            }
            // Kinship branch keyed by FRokoniAg.
            DataTable SQLProvTableKS14e = adatok.getkeyTable("GyHivNevVetGondDijakEgyeb");
            if (SQLProvTableKS14e!=null && SQLProvTableKS14e.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS14e.Rows)
                {
                    findAndStoreKey(conTarget, row["RokoniAg"].ToString()
                                        , "MEGNEVEZES", "ID", "SzeRokoniAg", "Rokoni ág"
                                        , null, row["FRokoniAg"].ToString(), null, null, false);
                }
            }
            // The accounting office as legal person, from FSzamHivatal.
            DataTable SQLProvTableKS14f = adatok.getkeyTable("GyHivNevVetSzamadas");
            if (SQLProvTableKS14f!=null && SQLProvTableKS14f.Rows.Count>0)
            {
                foreach (DataRow row in SQLProvTableKS14f.Rows)
                {
                    findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                            ,"JogiSzemely", "Jogi személy", null, row["FSzamHivatal"].ToString(), null, null, false);
                }
            }
            // Runs only if some provision or module row contributed a request ID. The same ID may
            // appear more than once in the list; IN still returns each request row once.
            if(stringSelectedProvisionsID.Length>0)
            {
                // Request main rows for the collected IDs, with kinship and submitting office
                // joined by name; Substring(1) removes the leading comma.
                String SQL = String.Format(@"
                        SELECT JS.Nev AS JogiSz,RA.MEGNEVEZES AS RokoniAg,S.* FROM GyHivKerelemMain S
                        LEFT OUTER JOIN SzeRokoniAg RA ON RA.ID=S.RokoniAgID 
                        LEFT OUTER JOIN JogiSzemely JS ON JS.JogiSzemelyID=S.BenyujtoHivatalID
                        WHERE S.ID IN ({0})
                        ", stringSelectedProvisionsID.Substring(1));
                DataTable SQLProvTable12 = DBFuncs.getValueFromSqlCon<DataTable>(con,SQL, null
                            ,null,null, TextAdminStatic(Page), 0);

                if (SQLProvTable12!=null && SQLProvTable12.Rows.Count>0)
                {
                    foreach (DataRow row in SQLProvTable12.Rows)
                    {
                        // Request kinship branch, sent with flag true.
                        findAndStoreKey(conTarget, row["RokoniAg"].ToString(), "MEGNEVEZES", "ID"
                                            , "SzeRokoniAg", "Rokoni ág", null, row["RokoniAgID"].ToString()
                                            , null, null,true);
                        // The submitting office, matched as a legal person by BenyujtoHivatalID.
                        findAndStoreKey(conTarget, row["JogiSz"].ToString(), "Nev", "JogiSzemelyID"
                                , "JogiSzemely", "Jogi személy", null, row["BenyujtoHivatalID"].ToString(), null, null, false);
                        // Each request ID found in the source is registered with adatok, after its
                        // kinship and office have been handed to the overload.
                        adatok.addGyhivkerelemIDs(row["ID"].ToString());
                    }
                }
            }
            }
            
            // Both refreshes run only after every lookup has finished and the source connection
            // has been disposed; an exception earlier in the method skips them.
            refreshBeChanged();
            refreshInsertedData();
            return;
        }
    }
}
