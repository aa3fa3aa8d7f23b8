/*
 * Copies request records and their dependent export rows from the database reached through
 * Fuggvenyek.ConnS_Func_Ret() to the connection passed in as con, rewriting foreign keys on the
 * way. Both methods read source rows on their own dbcon and wrap each DataRow in a RegiSor. They
 * then scan adatok.KeyAndTableNames for entries whose TableName and OldID match a column, and
 * replace that column with the entry's Value; a column with no matching entry keeps its source
 * value. A matching entry with an empty Value throws, which ends the method at that point.
 * insertKerelemTable handles EllKerelem and then the PTREllatas and PTELL rows tied to those
 * requests, while insertGyHivKerTable handles the GyHivKerelemMain rows listed by
 * adatok.getGyhivkerelemIDs().
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Szoc;
using static kozszolgalati.pages.Common.Atkoltoztetes;
using static kozszolgalati.pages.Szoc.WinIKSZ;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Copies the EllKerelem rows of the clients in UserIDS to con, then the PTREllatas and
        /// PTELL rows of those requests. UserIDS must be a comma-prefixed id list: ",12,15" becomes
        /// "12,15" through Substring(1) for the IN clause, and an empty string makes Substring(1)
        /// throw before any query runs. inserted_user becomes the RogzitoID of every copied
        /// request.
        /// </summary>
        private void insertKerelemTable(SqlConnection con, string UserIDS, string inserted_user)
        {
            string strSql = ""; DataTable dtList = null;
            // Source reads use this separate connection, which the using block disposes; con is
            // only passed on to transportData.
            using (SqlConnection dbcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly constructed connection is closed, so this always opens it.
                if (dbcon.State != ConnectionState.Open) { dbcon.Open(); }
                // The LEFT JOIN combined with uj.JogcimID IS NOT NULL keeps only requests whose
                // JogcimID exists in EllJogcim with the current master page's DBTipus. Requests
                // with a JogcimID of another DBTipus are therefore neither copied nor used to pick
                // PTR rows.
                strSql = string.Format(@"SELECT K.* FROM EllKerelem K
                        LEFT OUTER JOIN EllJogcim uj ON K.JogcimID = uj.JogcimID AND uj.DBTipus = {1}
                        WHERE UgyfelID IN ({0}) AND uj.JogcimID IS NOT NULL;", UserIDS.Substring(1), MyMasterPage.getDBTipus().ToString());
                dtList = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(dbcon, strSql, null, null, null, WinIKSZ.TextAdminStatic(Page));

                // A null or empty result skips both the request copy and the PTR export below.
                if (dtList != null && dtList.Rows.Count > 0)
                {
                    // Collects the old KerelemIDs with a leading comma each, e.g. rows 101 and 102
                    // give ",101,102"; these source ids, not the new ones, select the PTR rows
                    // later.
                    string ids = "";
                    foreach (DataRow sor in dtList.Rows)
                    {
                        RegiSor row = new RegiSor(sor);
                        ids += string.Format(",{0}", row["KerelemID"].ToString());
                        // Every copied request is stamped with the user performing the move,
                        // replacing the source value.
                        row["RogzitoID"] = inserted_user;
                        // Each mapping entry is tested against every column below, so a single
                        // entry can rewrite several columns of the same row, e.g. one client who
                        // is both UgyfelID and KerelmezoID. The cost is rows times mapping
                        // entries.
                        foreach (KeyAndTableName kt in adatok.KeyAndTableNames)
                        {
                            if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["UgyfelID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["UgyfelID"] = kt.Value;
                                }
                                else
                                {
                                    // A matched entry without a new value aborts the whole method;
                                    // because all rows are remapped before transportData, no row
                                    // of this batch has reached con yet.
                                    throw new Exception("Ügyfél hiba!");
                                }
                            }
                            if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["KerelmezoID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["KerelmezoID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Kérelmező hiba!");
                                }
                            }
                            if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["ApoltID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["ApoltID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Ápolt hiba!");
                                }
                            }
                            // Gondoz1ID, Gondoz2ID and Gondoz3ID use the same SzeUgyfel entries
                            // and share one error message, so the message alone does not show
                            // which slot failed.
                            if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["Gondoz1ID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["Gondoz1ID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Gondozott hiba!");
                                }
                            }
                            if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["Gondoz2ID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["Gondoz2ID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Gondozott hiba!");
                                }
                            }
                            if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["Gondoz3ID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["Gondoz3ID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Gondozott hiba!");
                                }
                            }
                            // Unlike the other cases this does not compare the row's old value:
                            // any Penznem entry keyed HUF sets PenznemID, EgyfojovPenznemID and
                            // KiegeszitesPenznemID of every row to its Value. All three checks
                            // test the same kt.Value, so an empty value always throws at the first
                            // check.
                            if (kt.TableName.Equals("Penznem") && kt.ItemKey.Equals("HUF"))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["PenznemID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Pénznem hiba!");
                                }
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["EgyfojovPenznemID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Egyfojov Pénznem hiba!");
                                }
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["KiegeszitesPenznemID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Kieg Pénznem hiba!");
                                }
                            }
                            // The remaining columns each look up their own table name in the same
                            // mapping list, matching on the row's current value as a string.
                            if (kt.TableName.Equals("EllElutasitasOka") && kt.OldID.Equals(row["ElutOkaID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["ElutOkaID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Elutasítás oka hiba!");
                                }
                            }
                            if (kt.TableName.Equals("EllKerelemEljarasiCselekmeny") && kt.OldID.Equals(row["EljarasiCselekmenyID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["EljarasiCselekmenyID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Eljárási cselekmény hiba!");
                                }
                            }
                            if (kt.TableName.Equals("SzeRokoniAg") && kt.OldID.Equals(row["RokoniAgID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["RokoniAgID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Kérelem rokoni ág hiba!");
                                }
                            }
                            if (kt.TableName.Equals("JogiSzemely") && kt.OldID.Equals(row["JogiSzemelyID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["JogiSzemelyID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Jogi személy hiba!");
                                }
                            }
                            // JogcimID is still remapped even though the query already restricted
                            // rows to the current DBTipus.
                            if (kt.TableName.Equals("EllJogcim") && kt.OldID.Equals(row["JogcimID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["JogcimID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Jogcím hiba!");
                                }
                            }
                            // UgyintezoID is matched against Dolgozo entries.
                            if (kt.TableName.Equals("Dolgozo") && kt.OldID.Equals(row["UgyintezoID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(kt.Value))
                                {
                                    row["UgyintezoID"] = kt.Value;
                                }
                                else
                                {
                                    throw new Exception("Ügyintéző hiba!");
                                }
                            }
                        }
                    }
                    // Names the EllKerelem columns handed to transportData; KerelemID is not in
                    // the list and is passed as its own argument together with the label
                    // "Kérelem".
                    string inserted = "UgyfelID,BeadasDatuma,EllFormaID,AllapotDatum,Allapot,KerelmezoID,JogiSzemelyID,Ugyiratszam,Osszeg,PenznemID,JogcimID\r\n" +
                        "                        ModulID,RogzitoID,Megjegyzes,Elutindok,ElutOkaID,JogeroreEmelkedesDatuma,Fellebbezett\r\n" +
                        "                        UgyintezoID,EgyfoJov,EljarasiCselekmenyID,EgyfojovPenznemID,ElutIktatoSzam\r\n" +
                        "                        ApoltID,RokoniAgID,Jogallas,AllaskerKimeritese,KerHatBizt,ElutKelte,FuggoHatKelte,FuggoHatVege,FuggoHatKesz\r\n" +
                        "                        ParamsRendSzoc,KikuldDatuma,AtvetelDatuma,Tertimegjegy,Rontott,Gondoz1ID,Gondoz2ID,Gondoz3ID\r\n" +
                        "                        RokoniAg1ID,RokoniAg2ID,RokoniAg3ID,RendszPenzEll";

                    // Runs only after every row has been remapped, with con as the target.
                    transportData(con, dtList, "EllKerelem", inserted, "KerelemID", "Kérelem");



                    #region ptr export
                    // Guards the Substring(1) calls below; inside this branch at least one row was
                    // read, so ids is not empty.
                    if (ids.Length > 0)
                    {
                        // Selects, on the source connection and by the old KerelemIDs, only
                        // PTREllatas rows that have no FelvetelID.
                        strSql = string.Format(@"SELECT * FROM PTREllatas WHERE KerelemID IN ({0}) AND FelvetelID IS NULL", ids.Substring(1));
                        DataTable dtOExp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(dbcon, strSql, null, null, null, WinIKSZ.TextAdminStatic(Page));
                        if (dtOExp != null && dtOExp.Rows.Count > 0)
                        {
                            foreach (DataRow sor in dtOExp.Rows)
                            {
                                RegiSor row = new RegiSor(sor);
                                // FelvetelID goes through EllFelvetel entries, KerelemID through
                                // EllKerelem entries and UgyfelID through SzeUgyfel entries.
                                // KerelemID is rewritten only if adatok.KeyAndTableNames holds an
                                // EllKerelem entry for the old id by the time this loop runs,
                                // which is after the EllKerelem transportData call.
                                foreach (KeyAndTableName kt in adatok.KeyAndTableNames)
                                {
                                    if (kt.TableName.Equals("EllFelvetel") && kt.OldID.Equals(row["FelvetelID"].ToString()))
                                    {
                                        if (!string.IsNullOrEmpty(kt.Value))
                                        {
                                            row["FelvetelID"] = kt.Value;
                                        }
                                        else
                                        {
                                            // A throw here happens after the EllKerelem rows have
                                            // already been passed to transportData, unlike a throw
                                            // in the request loop.
                                            throw new Exception("PtrExport FelvetelID hiba!");
                                        }
                                    }
                                    if (kt.TableName.Equals("EllKerelem") && kt.OldID.Equals(row["KerelemID"].ToString()))
                                    {
                                        if (!string.IsNullOrEmpty(kt.Value))
                                        {
                                            row["KerelemID"] = kt.Value;
                                        }
                                        else
                                        {
                                            throw new Exception("PtrExport MegszOkaID hiba!");
                                        }
                                    }
                                    if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["UgyfelID"].ToString()))
                                    {
                                        if (!string.IsNullOrEmpty(kt.Value))
                                        {
                                            row["UgyfelID"] = kt.Value;
                                        }
                                        else
                                        {
                                            throw new Exception("PtrExport UgyfelID hiba!");
                                        }
                                    }
                                }
                            }
                            // Column list for PTREllatas; it includes FelvetelID, KerelemID and
                            // UgyfelID, the columns remapped above.
                            string inserted2 = @"IgenyloTAJ,JogosultTAJ,EllatasTipusKod,TamKezdete,TamVege,FelulvEsedekes,HaviBruttoOsszeg,SzolgaltatonakFizetendo
                                SzolgaltatonakFizetendo2,TortHonap,TortHonapOsszeg,EgyeniGyogyszerkeret,EsetiKeret,TermeszetbeniKifiz,PenzbeniHaviOsszeg
                                PenzbeniPotlek,SzunetelesKezdete,SzunetelesVege,SzunetelesTortHonap,SzunetelesOsszeg,SzunetelesVisszateritendoOsszeg
                                FelfuggKezdete,FelfuggVege,EltartottGyermekekSzama,EltartottEgyebSzama,IgenylovelKozosHaztElok,CsaladbaFogGyamulKirHozzatart
                                TamogatasJogcime,SzolgaltatoNeve,SzolgaltatoNeveEgyebEsMiaz,FogyAzonosito,FogyHelyAzonosito,EgyebAzonosito,SzolgaltatoNeve2
                                SzolgaltatoNeve2EgyebEsMiaz,FogyAzonosito2,FogyHelyAzonosito2,EgyebAzonosito2,DontesJavaslatTipus,Ugyiratszam
                                EgyFogyEgysJutoJovedelem,EgyForeJutoHaviJovedelem,EgyForeSzamHaviCsaladiJovhatar,KiadmanyozasKelte,JogeroreEmelkedes
                                FelvetelID,KerelemID,SikeresFeltoltesDatuma,UgyfelID,ExportAzonosito,PtrAzonosito,PtrAzonositoVissza,TamogatasJogcime2
                                ModulID";
                            // Passes null for both the key argument and the label, unlike the
                            // EllKerelem and GyHivKerelemMain calls.
                            transportData(con, dtOExp, "PTREllatas", inserted2, null, null);
                        }

                        // PTELL rows are chosen the same way as PTREllatas rows: by old KerelemID,
                        // with no FelvetelID, read from the source connection.
                        strSql = string.Format(@"SELECT * FROM PTELL WHERE KerelemID IN ({0}) AND FelvetelID IS NULL", ids.Substring(1));
                        DataTable ptrExp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(dbcon, strSql, null, null, null, WinIKSZ.TextAdminStatic(Page));
                        if (ptrExp != null && ptrExp.Rows.Count > 0)
                        {
                            foreach (DataRow sor in ptrExp.Rows)
                            {
                                RegiSor row = new RegiSor(sor);
                                // Only FelvetelID and KerelemID are rewritten for PTELL; no
                                // UgyfelID is remapped here.
                                foreach (KeyAndTableName kt in adatok.KeyAndTableNames)
                                {
                                    if (kt.TableName.Equals("EllFelvetel") && kt.OldID.Equals(row["FelvetelID"].ToString()))
                                    {
                                        if (!string.IsNullOrEmpty(kt.Value))
                                        {
                                            row["FelvetelID"] = kt.Value;
                                        }
                                        else
                                        {
                                            throw new Exception("PtrExport FelvetelID hiba!");
                                        }
                                    }
                                    if (kt.TableName.Equals("EllKerelem") && kt.OldID.Equals(row["KerelemID"].ToString()))
                                    {
                                        if (!string.IsNullOrEmpty(kt.Value))
                                        {
                                            row["KerelemID"] = kt.Value;
                                        }
                                        else
                                        {
                                            throw new Exception("PtrExport MegszOkaID hiba!");
                                        }
                                    }
                                }
                            }
                            // Column list for PTELL, covering both remapped key columns.
                            string inserted2 = @"KerelemID,FelvetelID,MegallapitAzon,MegszAzon,ElutasitasAzon,MigrAzon,IOUgylettipus,IOEllatasTipus
                                IOFeldolgAzon,IOUgyletAzon,IOEllatasAzon,IOFeladatID,OTranzicioNev,OVerzio,EllatasAzon,UgyAzon,Ready,VarhatoIdopont
                                Dead,FeladasDatum,ElozmenyAzon";
                            // As with PTREllatas, no key column or label is passed.
                            transportData(con, ptrExp, "PTELL", inserted2, null, null);
                        }
                    }
                    #endregion


                }
            }
        }






        /// <summary>
        /// Copies GyHivKerelemMain rows to con after remapping UgyfelID, BenyujtoID, RokoniAgID and
        /// BenyujtoHivatalID. The rows are chosen by adatok.getGyhivkerelemIDs(), not by UserIDS.
        /// </summary>
        private void insertGyHivKerTable(SqlConnection con, string UserIDS, string inserted_user)
        {
            string strSql = ""; DataTable dtList = null;
            using (SqlConnection dbcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (dbcon.State != ConnectionState.Open) { dbcon.Open(); }
                // A null list skips the method. A non-null list must start with a comma, because
                // an empty string would make Substring(1) throw.
                string ids = adatok.getGyhivkerelemIDs();
                if (ids != null)
                {
                    // The leading comma is stripped for the IN clause, e.g. ",7,9" becomes "7,9".
                    strSql = string.Format(@"SELECT * FROM GyHivKerelemMain K WHERE ID IN ({0}) ;", ids.Substring(1));
                    dtList = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(dbcon, strSql, null, null, null, WinIKSZ.TextAdminStatic(Page));
                    // A null or empty result leaves con untouched by this method.
                    if (dtList != null && dtList.Rows.Count > 0)
                    {
                        foreach (DataRow sor in dtList.Rows)
                        {
                            RegiSor row = new RegiSor(sor);
                            foreach (KeyAndTableName kt in adatok.KeyAndTableNames)
                            {
                                // BenyujtoID and UgyfelID are both remapped through the client
                                // mapping.
                                if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["UgyfelID"].ToString()))
                                {
                                    if (!string.IsNullOrEmpty(kt.Value))
                                    {
                                        row["UgyfelID"] = kt.Value;
                                    }
                                    else
                                    {
                                        throw new Exception("Ügyfél hiba!");
                                    }
                                }
                                if (kt.TableName.Equals("SzeUgyfel") && kt.OldID.Equals(row["BenyujtoID"].ToString()))
                                {
                                    if (!string.IsNullOrEmpty(kt.Value))
                                    {
                                        row["BenyujtoID"] = kt.Value;
                                    }
                                    else
                                    {
                                        throw new Exception("Ügyfél hiba!");
                                    }
                                }
                                // RokoniAgID uses the same SzeRokoniAg entries as the EllKerelem
                                // copy.
                                if (kt.TableName.Equals("SzeRokoniAg") && kt.OldID.Equals(row["RokoniAgID"].ToString()))
                                {
                                    if (!string.IsNullOrEmpty(kt.Value))
                                    {
                                        row["RokoniAgID"] = kt.Value;
                                    }
                                    else
                                    {
                                        throw new Exception("Kérelem rokoni ág hiba!");
                                    }
                                }
                                // BenyujtoHivatalID is looked up among JogiSzemely entries, the
                                // same table that supplies the request JogiSzemelyID.
                                if (kt.TableName.Equals("JogiSzemely") && kt.OldID.Equals(row["BenyujtoHivatalID"].ToString()))
                                {
                                    if (!string.IsNullOrEmpty(kt.Value))
                                    {
                                        row["BenyujtoHivatalID"] = kt.Value;
                                    }
                                    else
                                    {
                                        throw new Exception("Jogi személy hiba!");
                                    }
                                }

                            }
                        }
                        // ID is not in the list; it is passed separately together with the label
                        // "Gyhiv kérelem".
                        string inserted = @"IktatasDatum,ElutasitasDatum,IktatoSzam,ElutIktatoSzam,BenyujtoID,DontesID,ElutJogero,RokoniAgID,BenyujtoHivatalID,UgyfelID";
                        // Called only after every row has been remapped, so a throw in the loop
                        // means transportData is never reached for this batch.
                        transportData(con, dtList, "GyHivKerelemMain", inserted, "ID", "Gyhiv kérelem");
                    }
                }
            }
        }

    }
}
