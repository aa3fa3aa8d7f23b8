/*
 * Copies a set of client records, with their addresses, incomes, family and household rows, by
 * rewriting each foreign key through the old-to-new ID pairs in adatok.KeyAndTableNames and
 * handing each table to transportData. insertPersonTable reads the selected clients, their
 * addresses and incomes by ID. It rewrites lookup IDs, representatives and address parts, then
 * inserts persons, addresses and incomes in that order. When erintett is false it also deactivates
 * the source clients and adds a note naming the new address. insertFamilyTable creates one family
 * and one household and inserts the member rows that point at them. A matching mapping entry with
 * an empty Value aborts the whole step with an exception.
 */
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Reads run on a connection opened here from Fuggvenyek.ConnS_Func_Ret, and so does the
        /// closing UPDATE. The inserts go through transportData using con. erintett picks between
        /// two ways of handling addresses and representatives; inserted_user becomes RogzitoID on
        /// the person and address rows.
        /// </summary>
        private void insertPersonTable(SqlConnection con, string UserIDS, bool erintett, string inserted_user)
        {

            string SQL;
            DataTable Selected_Persons;
            DataTable Taken_Addresses;
            // Starts as null, so the income check further down also holds if the query returns
            // nothing.
            DataTable Taken_Incomes = null;
            long parsedID;
            // Drops the first character, splits on commas, trims, and keeps only pieces that parse
            // as long, so only digits and separators reach the IN lists below. For example ",12,
            // 34,x" gives "12,34". An empty UserIDS makes Substring(1) throw.
            string IDList = string.Join(",", UserIDS.Substring(1).Split(',').Select(s => s.Trim()).Where(s => long.TryParse(s, out parsedID)));
            using (var conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly created SqlConnection is closed, so this always opens it; it is disposed
                // at the end of the using block.
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                // The constant 0 AS Sorrend adds an int ordering column to every person row. It is
                // filled in later and used to sort before inserting.
                SQL = string.Format("SELECT *,0 AS Sorrend FROM SzeUgyfel WHERE UgyfelID IN ({0});", IDList);
                Selected_Persons = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, SQL, null, null, null, WinIKSZ.TextAdminStatic(Page));
                // For erintett every address of the selected clients is copied. Otherwise only the
                // primary one (Elsodleges=1) is taken, and its location is later replaced by the
                // address entered on the page.
                if (erintett)
                {
                    SQL = string.Format("SELECT * FROM SzeUgyfelCim WHERE UgyfelID IN ({0});", IDList);
                }
                else
                {
                    SQL = string.Format("SELECT * FROM SzeUgyfelCim WHERE UgyfelID IN ({0}) AND Elsodleges=1;", IDList);
                }
                Taken_Addresses = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, SQL, null, null, null, WinIKSZ.TextAdminStatic(Page));
                SQL = string.Format("SELECT * FROM SzeUgyfelJovedelem WHERE UgyfelID IN ({0});", IDList);
                Taken_Incomes = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, SQL, null, null, null, WinIKSZ.TextAdminStatic(Page));

                // No person or no address stops the whole transfer before anything is inserted.
                // Missing incomes are allowed and simply skipped later.
                if (Selected_Persons == null || Selected_Persons.Rows.Count == 0)
                {
                    throw new Exception("Nincs átvivendő személy");
                }
                if (Taken_Addresses == null || Taken_Addresses.Rows.Count == 0)
                {
                    throw new Exception("Nincs átvivendő cím");
                }

                string SQL_insert, SQL_insert_address;
                // Each person row is prepared in place before the table is passed to
                // transportData. The ID lookups compare item.OldID with the row's current value as
                // a string.
                foreach (DataRow sor in Selected_Persons.Rows)
                {
                    // Every copied client gets the current user as recorder, whatever the source
                    // row held.
                    sor["RogzitoID"] = inserted_user;
                    // A client recorded as their own representative loses that link, so no row
                    // points back at itself through KepviseloID.
                    if (sor["UgyfelID"].Equals(sor["KepviseloID"]))
                    {
                        sor["KepviseloID"] = DBNull.Value;
                    }
                    // The rewrites below go through this wrapper. Selected_Persons is the table
                    // later sorted and inserted.
                    RegiSor row = new RegiSor(sor);
                    // The normalisations and the Sorrend assignment sit inside this loop. With an
                    // empty mapping list they never run, and every Sorrend stays 0.
                    foreach (var item in adatok.KeyAndTableNames)
                    {
                        // An empty KepzeltAnyaApa becomes 0 rather than staying blank.
                        if (row["KepzeltAnyaApa"].ToString().Length == 0)
                        {
                            row["KepzeltAnyaApa"] = 0;
                        }
                        // Cuts Torzsszam to its first six characters, e.g. "1234567" becomes
                        // "123456"; shorter values are left unchanged.
                        if (row["Torzsszam"].ToString().Length > 6)
                        {
                            row["Torzsszam"] = row["Torzsszam"].ToString().Substring(0, 6);
                        }
                        // Lookup columns follow one pattern: when the entry's table matches and
                        // its OldID equals the row's value, the value becomes item.Value, and an
                        // empty Value throws. Entries for other tables pass through untouched.
                        if (item.TableName.Equals("SzeAllampolgarsag") && item.OldID.Equals(row["AllampolgarsagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["AllampolgarsagID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Állampolgárság hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeVegzettseg") && item.OldID.Equals(row["VegzettsegID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["VegzettsegID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Végzettség hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeSzakkepzettseg") && item.OldID.Equals(row["SzakkepzettsegID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["SzakkepzettsegID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Szakképzettség hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeGazdasagiAktivitas") && item.OldID.Equals(row["GazdasagiAktivitasID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["GazdasagiAktivitasID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Gazdasági aktivitás hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeMoTartozkodasJogcim") && item.OldID.Equals(row["MoTartozkodasJogcimID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["MoTartozkodasJogcimID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Tartózkodási jogcím hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeJogallas") && item.OldID.Equals(row["JogallasID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["JogallasID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Jogállás hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeTitulus") && item.OldID.Equals(row["TitulusID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["TitulusID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Titulus hiba!");
                            }
                        }
                        // One SzeCsalAllapot mapping is applied to two columns, CsaladiAllapot
                        // here and CsalAllapot below, each checked on its own.
                        if (item.TableName.Equals("SzeCsalAllapot") && item.OldID.Equals(row["CsaladiAllapot"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["CsaladiAllapot"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Családi állapot hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeCsalAllapot") && item.OldID.Equals(row["CsalAllapot"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["CsalAllapot"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Családi állapot hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeMaganNyugdijP") && item.OldID.Equals(row["MaganNyugdijPID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["MaganNyugdijPID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Nyugdíj pénztár hiba!");
                            }
                        }
                        // The birth place is looked up among settlement mappings, the same
                        // CimTelepules table used for the address rows.
                        if (item.TableName.Equals("CimTelepules") && item.OldID.Equals(row["SzulHely"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["SzulHely"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Születési hely hiba!");
                            }
                        }
                        // Without erintett, representatives are carried over by remapping them to
                        // their new client IDs. With erintett they are cleared in the else branch.
                        if (!erintett)
                        {
                            // Representatives are looked up among SzeUgyfel mappings, so only
                            // representatives copied in this run (or mapped earlier) are found.
                            // Others keep their old ID.
                            if (item.TableName.Equals("SzeUgyfel") && item.OldID.Equals(row["KepviseloID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["KepviseloID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Képviselő hiba!");
                                }
                            }
                            if (item.TableName.Equals("SzeUgyfel") && item.OldID.Equals(row["Kepviselo2"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["Kepviselo2"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Képviselő2 hiba!");
                                }
                            }
                            // Sorrend comes from personsOsrderID, given a copy of the person table
                            // and this row's UgyfelID. The copy keeps that call from seeing the
                            // table being changed. It is only set here, so with erintett every row
                            // stays 0.
                            row["Sorrend"] = personsOsrderID(Selected_Persons.Copy(), "UgyfelID", row["UgyfelID"].ToString());
                            // Here the payment address type is set from the mapping entry keyed
                            // "Állandó lakcím", not by matching the row's old value.
                            if (item.TableName.Equals("CimTipus") && item.ItemKey.Equals("Állandó lakcím"))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["UtalasiCimTipus"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Címtípus hiba!");
                                }
                            }
                        }
                        else
                        {
                            // These clear the representatives on every pass of the mapping loop,
                            // whatever entries it holds.
                            row["KepviseloID"] = DBNull.Value;
                            row["Kepviselo2"] = DBNull.Value;
                            // With erintett, the payment address type is remapped from its own old
                            // value instead.
                            if (item.TableName.Equals("CimTipus") && item.OldID.Equals(row["UtalasiCimTipus"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["UtalasiCimTipus"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Címtípus hiba!");
                                }
                            }
                        }
                    }
                }
                // LINQ OrderBy keeps rows with equal Sorrend in their original order, so with all
                // zeros the read order is kept. CopyToDataTable needs at least one row, which the
                // earlier check ensures.
                Selected_Persons = Selected_Persons.AsEnumerable()
                                   .OrderBy(r => r.Field<int>("Sorrend"))
                                   .CopyToDataTable();
                // Column list for SzeUgyfel, passed as one string to transportData. UgyfelID is
                // not in it and is given separately as the key column.
                SQL_insert = "UgyfelNev,Neme,SzulIdo,SzulHely,LeanykoriNev,AnyjaNeve,TAJSzam,NyTorzsszam,SzemIgSzam,Adoszam,Telefon,Mobil\r\n                    Fax,EMail,Aktiv,CsaladiAllapot,CsalAllapot,VegzettsegID,Szamlaszam,AllampolgarsagID,SzakkepzettsegID,Nyilvantart_Datum,KepviseloID,Torzsszam,JogallasID\r\n                    RogzitoID,GazdasagiAktivitasID,MaganNyugdijPID,MnypTorzsSzam,Munkahely,MunkahelyCim,Megjegyzes,UtalasiCimTipus,WebRegistered\r\n                    Vez_Nev,Uto_Nev,Pakezd,EU_Jogosult,MoTartozkodasJogcimID,EgyeniAzonosito,EgyeniAzonosito2,HalmozottanHatranyos,AnyjaVezNev,AnyjaUtoNev\r\n                    LeanyKoriVezNev,LeanykoriUtoNev,TitulusID,Vedett,FSZH_ID,FSZH_Illetekes,FSZH_Modosult,Hajlektalan,IgazolatlanOrak,OnkadoAdozoazon\r\n                    HatranyosHelyzetu,HsnyTorzsszam,Tanev,NincsTAJ,KepzeltAnyaApa,ElozoVezNev,ElozoUtoNev,Kepviselo2\r\n                    Kepviselo1Titulus,Kepviselo2Titulus,TipusID,InaktivDatum,MegszunesJogcim,SzemelyiSzam,KepzeltSzemely,GyamsKizart,GazdAktiv,GazdAktBesorolas\r\n                    GazdAktEgyeb,NevezettGyam,Orokbefogadhato,NagykoruvaValas,OnjoguvaValt,SzuloiFJogMegszunt,SzuloiFJogMegszHatsz\r\n                    SzuloiFJogMegszuntApa,SzuloiFJogMegszHatszApa,StatGondnokTipusa,StatSzulUtanKorhHagyott,StatIsmeretelenSzulo,SzuloiFJogMegszOka\r\n                    SzuloiFJogMegszOkaApa,AlsoTagTol,AlsoTagIg,FelsoTagTol,FelsoTagIg,KozepfIskTol,KozepfIskIg,AlsoTagTulkorosGyermek\r\n                    FelsoTagTulkorosGyermek,KozepfIskTulkorosGyermek,Gondnoksagalatt,Gyamsagalatt,Sulyosanmkorlatozott,tizennegy_alattnevel\r\n                    NeveloszuloiHalozat,NeveloSzulo,TAJKulfoldi,JavIntNev,FoglalkozasID,HazastarsElettarsID,FelsofIskTol,FelsofIskIg\r\n                    SZKJogiSzemelyID,GyerSzakEllat,Rontott,TAJNemKell,NemAzonosTaj";
                // The person insert uses "UgyfelID" as the key column, so the address, income,
                // family and household steps that look up SzeUgyfel in the mapping are meant to
                // run after it.
                transportData(con, Selected_Persons, "SzeUgyfel", SQL_insert, "UgyfelID", "Ügyfél", false);

                // Address rows go through the same in-place remapping, and Taken_Addresses is then
                // passed whole to transportData.
                foreach (DataRow sor in Taken_Addresses.Rows)
                {
                    RegiSor row = new RegiSor(sor);
                    row["RogzitoID"] = inserted_user;
                    foreach (var item in adatok.KeyAndTableNames)
                    {
                        // The owning client ID is moved to its new value so the address attaches
                        // to the copied person.
                        if (item.TableName.Equals("SzeUgyfel") && item.OldID.Equals(row["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["UgyfelID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // With erintett the original location is kept: settlement, type and street
                        // are each remapped from the row's own IDs.
                        if (erintett)
                        {
                            if (item.TableName.Equals("CimTelepules") && item.OldID.Equals(row["TelepulesID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["TelepulesID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Település hiba!");
                                }
                            }
                            if (item.TableName.Equals("CimTipus") && item.OldID.Equals(row["CimTipusID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    // When the matched type entry is the one keyed "Állandó
                                    // lakcím", the literal 5 is written instead of item.Value.
                                    // Other matched types take their mapped value.
                                    if (item.ItemKey.Equals("Állandó lakcím"))
                                    {
                                        row["CimTipusID"] = 5;
                                    }
                                    else
                                    {
                                        row["CimTipusID"] = item.Value;
                                    }
                                }
                                else
                                {
                                    throw new Exception("Címtípus hiba!");
                                }
                            }
                            if (item.TableName.Equals("CimUtca") && item.OldID.Equals(row["UtcaID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["UtcaID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Utca hiba!");
                                }
                            }
                        }
                        else
                        {
                            // Without erintett the location comes from the page. The mapping entry
                            // is found through the settlement and street IDs held by the
                            // InputPairsButton controls, not through the row's values.
                            if (item.TableName.Equals("CimTelepules") && item.OldID.Equals(this.InputPairsButtonTelepulesNev.TextId))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["TelepulesID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Település hiba!");
                                }
                            }
                            // Every copied address gets the "Állandó lakcím" type from the
                            // mapping, whatever type the source row had.
                            if (item.TableName.Equals("CimTipus") && item.ItemKey.Equals("Állandó lakcím"))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["CimTipusID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Címtípus hiba!");
                                }
                            }
                            if (item.TableName.Equals("CimUtca") && item.OldID.Equals(this.InputPairsButtonUtcaNev.TextId))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["UtcaID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Utca hiba!");
                                }
                            }
                            // Hazszam is built by UgyfelAll.hazSzamIlleszt from all six address
                            // parts, but only when a house number was entered. Otherwise it is
                            // NULL even if building or lot number fields are filled.
                            if (this.InputTextSimpleHazSz.Text.Length == 0)
                            {
                                row["Hazszam"] = DBNull.Value;
                            }
                            else
                            {
                                row["Hazszam"] = UgyfelAll.hazSzamIlleszt(this.InputTextSimpleHazSz.Text, this.InputTextSimpleEpulet.Text, this.InputTextSimpleLepcsoHaz.Text, this.InputTextSimpleEmelet.Text, this.InputTextSimpleAjto.Text, this.InputTextSimpleHelyrajziszam.Text);
                            }

                            // Each address part takes the trimmed-free text box value as is, and
                            // an empty box becomes DBNull instead of an empty string.
                            if (this.InputTextSimpleEpulet.Text.Length == 0)
                            {
                                row["Epulet"] = DBNull.Value;
                            }
                            else
                            {
                                row["Epulet"] = this.InputTextSimpleEpulet.Text;
                            }

                            if (this.InputTextSimpleLepcsoHaz.Text.Length == 0)
                            {
                                row["LepcsoHaz"] = DBNull.Value;
                            }
                            else
                            {
                                row["LepcsoHaz"] = this.InputTextSimpleLepcsoHaz.Text;
                            }

                            if (this.InputTextSimpleEmelet.Text.Length == 0)
                            {
                                row["Emelet"] = DBNull.Value;
                            }
                            else
                            {
                                row["Emelet"] = this.InputTextSimpleEmelet.Text;
                            }

                            if (this.InputTextSimpleAjto.Text.Length == 0)
                            {
                                row["Ajto"] = DBNull.Value;
                            }
                            else
                            {
                                row["Ajto"] = this.InputTextSimpleAjto.Text;
                            }

                            if (this.InputTextSimpleHazSz.Text.Length == 0)
                            {
                                row["HazSz"] = DBNull.Value;
                            }
                            else
                            {
                                row["HazSz"] = this.InputTextSimpleHazSz.Text;
                            }

                            if (this.InputTextSimpleHelyrajziszam.Text.Length == 0)
                            {
                                row["Helyrajziszam"] = DBNull.Value;
                            }
                            else
                            {
                                row["Helyrajziszam"] = this.InputTextSimpleHelyrajziszam.Text;
                            }
                        }
                    }
                }
                // Column list for SzeUgyfelCim. No key column is given to transportData for
                // addresses, so none of their new IDs are used later in this file.
                SQL_insert_address = "UgyfelID,TelepulesID,UtcaID,Hazszam,CimTipusID,RogzitoID,Elsodleges,Epulet,LepcsoHaz\r\n                        Emelet,Ajto,HazSz,Helyrajziszam,CimBeallitas,Kezdete,Vege";
                transportData(con, Taken_Addresses, "SzeUgyfelCim", SQL_insert_address, null, null, false);

                // Incomes are optional; with none the income block is skipped without an error.
                if (Taken_Incomes != null && Taken_Incomes.Rows.Count > 0)
                {
                    string SQL_insert_income;
                    foreach (DataRow sor in Taken_Incomes.Rows)
                    {
                        RegiSor row = new RegiSor(sor);
                        foreach (var item in adatok.KeyAndTableNames)
                        {
                            if (item.TableName.Equals("SzeUgyfel") && item.OldID.Equals(row["UgyfelID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["UgyfelID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Ügyfél hiba!");
                                }
                            }
                            // This sets PenznemID on every income row whenever the mapping has a
                            // Penznem entry keyed "HUF". The row's original currency is not
                            // checked.
                            if (item.TableName.Equals("Penznem") && item.ItemKey.Equals("HUF"))
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    row["PenznemID"] = item.Value;
                                }
                                else
                                {
                                    throw new Exception("Pénznem hiba!");
                                }
                            }
                        }
                    }
                    SQL_insert_income = "UgyfelID,Jovedelem,PenznemID,Vagyoni_targyak,ErvenyessegKezdete,ErvenyessegVege";
                    transportData(con, Taken_Incomes, "SzeUgyfelJovedelem", SQL_insert_income, null, null, false);
                }

                // Only without erintett are the source clients closed: Aktiv is set to 0, the
                // termination code to 'K', and a note is appended to their remark.
                if (!erintett)
                {
                    // The note starts on a new line and names the settlement from the page, e.g.
                    // "\r\nÁtköltözött a következő címre " followed by the settlement name.
                    string note = string.Format("\r\nÁtköltözött a következő címre {0}", this.InputPairsButtonTelepulesNev.Text);
                    // With a street, the note adds the street name and the composed house number.
                    // Without one it adds only the lot number text.
                    if (this.InputPairsButtonUtcaNev.Text.Length > 0)
                    {
                        note += string.Format(" {0} {1}", this.InputPairsButtonUtcaNev.Text, UgyfelAll.hazSzamIlleszt(this.InputTextSimpleHazSz.Text, this.InputTextSimpleEpulet.Text, this.InputTextSimpleLepcsoHaz.Text, this.InputTextSimpleEmelet.Text, this.InputTextSimpleAjto.Text, this.InputTextSimpleHelyrajziszam.Text));
                    }
                    else
                    {
                        note += string.Format(" {0}", this.InputTextSimpleHelyrajziszam.Text);
                    }
                    // IDList came only from numeric pieces, so it is placed into the IN list
                    // directly. The note text is passed as a parameter.
                    SQL = string.Format("UPDATE SzeUgyfel SET Aktiv=0,MegszunesJogcim='K',Megjegyzes=Megjegyzes+@Megjegyzes WHERE UgyfelID IN ({0});", IDList);
                    Fuggvenyek.DBFuncs.execSqlcon(conn, SQL, new SqlParameter[] { new SqlParameter("@Megjegyzes", note) }, CommandType.Text, WinIKSZ.TextAdminStatic(Page), 0);
                }
            }
        }

        /// <summary>
        /// Creates one family and one household and inserts the member rows that reference them.
        /// Each part runs only if its source table in adatok has rows. UserIDS is not read here.
        /// </summary>
        private void insertFamilyTable(SqlConnection con, string UserIDS, string inserted_user)
        {
            if (adatok.Selected_Family != null && adatok.Selected_Family.Rows.Count > 0)
            {
                // A two-column table shaped for SzeCsalad: ID carries the old family ID, and
                // Megjegyzes an empty remark.
                DataTable new_Table = new DataTable();
                new_Table.Columns.Add("ID",typeof(int));
                new_Table.Columns.Add("Megjegyzes",typeof(string));
                // Select is lazy, so Take(1) makes LoadDataRow run only for the first family row.
                // With no primary key on new_Table each call appends a row. d therefore holds one
                // row with the first CsaladID and "", even when members come from several
                // families.
                DataTable d = adatok.Selected_Family.AsEnumerable()
                                   .Select(item => new_Table.LoadDataRow(new object[] { item.Field<int>("CsaladID"),"" },false))
                                   .Take(1).CopyToDataTable();

                string SQL_insert = "Megjegyzes";
                // The family row is inserted with "ID" as key column. The member loop below then
                // looks up SzeCsalad mappings to point members at the new family.
                transportData(con, d, "SzeCsalad", SQL_insert, "ID", "Család", false);

                // Each member row of adatok.Selected_Family is rewritten in place, and that same
                // table is passed to transportData.
                foreach (DataRow sor in adatok.Selected_Family.Rows)
                {
                    RegiSor row = new RegiSor(sor);
                    foreach (var item in adatok.KeyAndTableNames)
                    {
                        if (item.TableName.Equals("SzeUgyfel") && item.OldID.Equals(row["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["UgyfelID"] = item.Value;

                            }
                            else
                            {
                                throw new Exception("Család ügyfél hiba!");
                            }
                        }
                        // A member whose CsaladID differs from the first row's is only remapped if
                        // a mapping for that family ID already exists. The insert above creates
                        // just one family.
                        if (item.TableName.Equals("SzeCsalad") && item.OldID.Equals(row["CsaladID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["CsaladID"] = item.Value;

                            }
                            else
                            {
                                throw new Exception("Család hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeRokoniAg") && item.OldID.Equals(row["RokoniAgID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["RokoniAgID"] = item.Value;

                            }
                            else
                            {
                                throw new Exception("Család rokoni ág hiba!");
                            }
                        }
                    }
                }
                string SQL_insert_second = "CsaladID,UgyfelID,RokoniAgID,TagsagKezdete,TagsagVege,SzulokKapcsolata,CsaladdalEgyuttEl,GyermekekSzama";
                // Members go to SzeCsaladTag with "ID" as key column; CsaladID, UgyfelID and
                // RokoniAgID now hold the remapped values.
                transportData(con, adatok.Selected_Family, "SzeCsaladTag", SQL_insert_second, "ID", "Családtagok", false);

            }
            if (adatok.Selected_HouseHold != null && adatok.Selected_HouseHold.Rows.Count > 0)
            {
                // The identity Select plus Take(1) copies the first household row into a new table
                // h. Edits to h leave adatok.Selected_HouseHold unchanged, and the other rows
                // serve only as members.
                DataTable h = adatok.Selected_HouseHold.AsEnumerable()
                          .Select(item => item)
                          .Take(1).CopyToDataTable();
                // All assignments to h, including the recorder and the address fields from the
                // page, sit inside this loop. With an empty mapping list h is inserted with its
                // source values.
                foreach (var item in adatok.KeyAndTableNames)
                {
                    h.Rows[0]["RogzitoID"] = inserted_user;
                    if (item.TableName.Equals("SzeHaztartasKomfort") && item.OldID.Equals(h.Rows[0]["Komfort"].ToString()))
                    {
                        if(!string.IsNullOrEmpty(item.Value))
                        {
                            h.Rows[0]["Komfort"] = item.Value;
                        }else
                        {
                            throw new Exception("Háztartás komfort hiba!");
                        }
                    }
                    if (item.TableName.Equals("SzeCsaladiOsszetetel") && item.OldID.Equals(h.Rows[0]["CsaladiOsszetetelID"].ToString()))
                    {
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            h.Rows[0]["CsaladiOsszetetelID"] = item.Value;
                        }
                        else
                        {
                            throw new Exception("Háztartás családi összetétel hiba!");
                        }
                    }
                    // As with the persons' addresses, the household's settlement and street come
                    // from the IDs selected on the page, looked up through the mapping.
                    if (item.TableName.Equals("CimTelepules") && item.OldID.Equals(this.InputPairsButtonTelepulesNev.TextId))
                    {
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            h.Rows[0]["TelepulesID"] = item.Value;
                        }
                        else
                        {
                            throw new Exception("Település hiba!");
                        }
                    }
                    if (item.TableName.Equals("CimUtca") && item.OldID.Equals(this.InputPairsButtonUtcaNev.TextId))
                    {
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            h.Rows[0]["UtcaID"] = item.Value;
                        }
                        else
                        {
                            throw new Exception("Utca hiba!");
                        }
                    }
                    // Building parts are copied from the page, with empty boxes stored as DBNull.
                    // No composed Hazszam is set for the household.
                    if (this.InputTextSimpleEpulet.Text.Length == 0)
                    {
                        h.Rows[0]["Epulet"] = DBNull.Value;
                    }
                    else
                    {
                        h.Rows[0]["Epulet"] = this.InputTextSimpleEpulet.Text;
                    }

                    if (this.InputTextSimpleLepcsoHaz.Text.Length == 0)
                    {
                        h.Rows[0]["LepcsoHaz"] = DBNull.Value;
                    }
                    else
                    {
                        h.Rows[0]["LepcsoHaz"] = this.InputTextSimpleLepcsoHaz.Text;
                    }

                    if (this.InputTextSimpleEmelet.Text.Length == 0)
                    {
                        h.Rows[0]["Emelet"] = DBNull.Value;
                    }
                    else
                    {
                        h.Rows[0]["Emelet"] = this.InputTextSimpleEmelet.Text;
                    }

                    if (this.InputTextSimpleAjto.Text.Length == 0)
                    {
                        h.Rows[0]["Ajto"] = DBNull.Value;
                    }
                    else
                    {
                        h.Rows[0]["Ajto"] = this.InputTextSimpleAjto.Text;
                    }

                    if (this.InputTextSimpleHazSz.Text.Length == 0)
                    {
                        h.Rows[0]["HazSz"] = DBNull.Value;
                    }
                    else
                    {
                        h.Rows[0]["HazSz"] = this.InputTextSimpleHazSz.Text;
                    }
                }
                // Column list for SzeHaztartas; HaztartasID is left out and given to transportData
                // as the key column.
                string SQL_insert = "Kezdete,Vege,Alapterulet,Egyuttlakok,GyermekekSzama,Szobaszam,Felszobaszam,Komfort,JovPerFo,JovSzamAlap\r\n                    JAGyermekekSzama,CsaladiOsszetetelID,Aktiv,RogzitoID,TelepulesID,UtcaID,Epulet,LepcsoHaz,Emelet,Ajto,HazSz,HSNYLakasAllapota,HSNYLakokornyezetMinosege";
                transportData(con, h, "SzeHaztartas", SQL_insert, "HaztartasID", "Háztartás", false); //ide létrehoztam egy új háztartást
                // Each row of the original household table becomes a member of the new household.
                // The HaztartasID rewrite relies on the mapping added by the insert just above.
                foreach (DataRow sor in adatok.Selected_HouseHold.Rows)
                {
                    RegiSor row = new RegiSor(sor);
                    foreach (var item in adatok.KeyAndTableNames)
                    {
                        // TagID is the member's client ID and is remapped through SzeUgyfel, like
                        // the client IDs in the other tables.
                        if (item.TableName.Equals("SzeUgyfel") && item.OldID.Equals(row["TagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["TagID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Háztartás ügyfél hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeHaztartas") && item.OldID.Equals(row["HaztartasID"].ToString())) //ezt itt be kell állítani, mert a konkrét táblából származó rekordok ID-ja számít
                    {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["HaztartasID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Háztartás hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeRokoniAg") && item.OldID.Equals(row["RokoniAgID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["RokoniAgID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Háztartás rokoni ág hiba!");
                            }
                        }
                        if (item.TableName.Equals("SzeLakHasznalat") && item.OldID.Equals(row["LakHasznalatID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["LakHasznalatID"] = item.Value;
                            }
                            else
                            {
                                throw new Exception("Háztartás lakáshasználat hiba!");
                            }
                        }
                        // The member's address type is remapped from its own old value, unlike
                        // person addresses without erintett, which are forced to "Állandó lakcím".
                        if (item.TableName.Equals("CimTipus") && item.OldID.Equals(row["CimTipusID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                row["CimTipusID"] = item.Value;
                            }else
                            {
                                throw new Exception("Háztartás cím típus hiba!");
                            }
                        }
                    }
                }
                string SQL_insert_second = "TagID,HaztartasID,Datum,RokoniAgID,LakHasznalatID,CimTipusID,Fogyatekos,Apa,Anya,Csaladszama,SzerepkorEgyeb";
                // Members are inserted into SzeTag with no key column, so their new IDs are not
                // used afterwards.
                transportData(con, adatok.Selected_HouseHold, "SzeTag", SQL_insert_second, null, null, false);
            }
        }
    }
}
