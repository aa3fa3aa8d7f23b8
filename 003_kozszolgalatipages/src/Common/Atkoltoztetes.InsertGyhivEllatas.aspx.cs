/*
 * Rewrites and passes on the rows of many related tables, one table name after another, from data
 * held in adatok to transportData on the given connection. For each name the rows come from
 * adatok.getkeyTable. Each row is wrapped in RegiSor, and for many tables RogzitoID is set to
 * inserted_user. Each listed reference column is then translated by scanning
 * adatok.KeyAndTableNames for an entry whose TableName is the referenced table and whose OldID
 * equals the column's current text. A matching entry with an empty Value throws, so the method can
 * stop partway, after earlier tables have already been handed to transportData. Any table whose
 * rows are looked up by a later block is processed before that block, and exactly those tables are
 * passed to transportData with "ID" and a text.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// The method runs no SQL itself: con is only handed on to transportData, and the table
        /// blocks run in a fixed order from top to bottom. A table name whose getkeyTable result is
        /// null or has no rows is skipped without error, so the method works with any subset of
        /// tables present. An exception from any lookup ends the whole method, and every block
        /// after the failing one is left unprocessed.
        /// </summary>
        private void insertGyhivEllatasTable(SqlConnection con, string UserIDS, string inserted_user)
        {
            // The null test and the row count test both lead to the same result: the block is
            // skipped and transportData is not called for GyHivEletpKjMain at all. An empty table
            // therefore produces no call rather than a call with zero rows.
            DataTable keyTable7 = adatok.getkeyTable("GyHivEletpKjMain");
            if (keyTable7 != null && keyTable7.Rows.Count > 0)
            {
                // Rows are only edited inside this foreach, never added or removed. Adding or
                // removing rows of a DataTable while enumerating its Rows collection would break
                // the enumeration.
                foreach (DataRow sor7 in keyTable7.Rows)
                {
                    // Every column read and write below goes through this RegiSor wrapper of sor7.
                    // When the inner loop ends the wrapper is dropped, and only keyTable7 itself
                    // is passed on to transportData.
                    RegiSor ite7 = new RegiSor(sor7);
                    // RogzitoID is replaced before any lookup and without any condition. Every
                    // GyHivEletpKjMain row therefore carries inserted_user, whatever value the
                    // source row held.
                    ite7["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // OldID is compared as a string, so the column value is converted with
                        // ToString first. An entry matches only when its TableName is the table
                        // the column points to, and its OldID equals the column's source text.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite7["UgyfelID"].ToString()))
                        {
                            // Once an entry has matched, a null or empty Value is not allowed to
                            // overwrite the reference. The method aborts instead of writing a
                            // blank client reference into the row.
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                // Worked example: UgyfelID 15 and the entry (SzeUgyfel, "15",
                                // "482") store the string "482" in UgyfelID. If no entry has OldID
                                // "15", none of these tests fires and UgyfelID keeps 15. A missing
                                // mapping is not an error here; only a mapping with an empty Value
                                // is.
                                ite7["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                // A plain Exception with a fixed text is thrown, and it carries
                                // neither the old ID nor the row. Rows of GyHivEletpKjMain checked
                                // before this one are not transported either, because
                                // transportData runs only after the whole row loop.
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // KerelemID is translated through GyHivKerelemMain entries. No
                        // GyHivKerelemMain table is transported in this method, so without a
                        // matching entry KerelemID simply keeps its source value.
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite7["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite7["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // Kepviselo2ID, Kepviselo1ID and UgyfelID are all tested against the same
                        // SzeUgyfel entries. The tests are separate ifs, not else-if, so one entry
                        // with OldID "15" rewrites all three columns in a row where all three hold
                        // 15.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite7["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite7["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // All six tests run for every entry, so the work for each row is the
                        // number of entries times six comparisons. With 2,000 entries and 300 rows
                        // that is 3,600,000 TableName checks for this table alone.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite7["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite7["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID is looked up among JogiSzemely entries, not SzeUgyfel
                        // ones. An entry (SzeUgyfel, "15", …) therefore never touches it, even
                        // when HatGyHivatalID also holds 15: TableName decides which kind of
                        // record an OldID belongs to.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite7["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite7["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // UgyintID is mapped through Dolgozo entries. string.Equals is ordinal and
                        // case-sensitive, so an entry whose TableName were stored as "dolgozo"
                        // would never match here.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite7["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite7["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The column names reach transportData as one string; this method neither splits
                // nor checks it. RogzitoID and the rewritten columns UgyfelID, KerelemID,
                // Kepviselo1ID, Kepviselo2ID, HatGyHivatalID and UgyintID all appear in it.
                string table17bestring = "UgyfelID,RogzitoID,Datum,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID\r\n                    Kepviselo1ID,Kepviselo1Titulus,LezarasDatum,Feljegyzesek,HatTipus,HatTartalma,Kepviselo2ID,Kepviselo2Titulus,UgyintID";
                // Four-argument form. No later block in this method looks up GyHivEletpKjMain
                // entries, and this table is not given the "ID" and text arguments.
                transportData(con, keyTable7, "GyHivEletpKjMain", table17bestring);
            }
            // GyHivBuntetoEljarasok rows get no RogzitoID stamp, and its column list has no
            // RogzitoID either. The block only translates one reference.
            DataTable keyTable8 = adatok.getkeyTable("GyHivBuntetoEljarasok");
            if (keyTable8 != null && keyTable8.Rows.Count > 0)
            {
                foreach (DataRow sor8 in keyTable8.Rows)
                {
                    RegiSor ite8 = new RegiSor(sor8);
                    // GyermekID is the only column translated for this table, so each entry costs
                    // just one comparison per row.
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // Worked example: GyermekID 40 and the entry (SzeUgyfel, "40", "907") give
                        // "907". A GyermekID with no SzeUgyfel entry is left as read.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite8["GyermekID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite8["GyermekID"] = k.Value;
                            }
                            else
                            {
                                // The text is the same "Ügyfél hiba!" that the UgyfelID checks of
                                // other tables throw, although the column here is GyermekID.
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                    }
                }
                // Six names, with GyermekID first; the other five columns are left exactly as read
                // from the source rows.
                string table18bestring = "GyermekID,Tipus,Eredmeny,HatSzama,HatKelte,HatJogeros";
                // Four-argument form, like GyHivEletpKjMain; no later lookup uses
                // GyHivBuntetoEljarasok entries.
                transportData(con, keyTable8, "GyHivBuntetoEljarasok", table18bestring);
            }
            // GyHivCsaladiPotTermMain is handled before GyHivCsaladiPotlekSzunet,
            // GyHivCsaladiPotlekSzamadas, GyHivCsaladiPotlekPenzfelhTerv and GyHivFelulv, whose
            // blocks look up entries named GyHivCsaladiPotTermMain. Those blocks come after this
            // one, so this order has to stay.
            DataTable keyTable9 = adatok.getkeyTable("GyHivCsaladiPotTermMain");
            if (keyTable9 != null && keyTable9.Rows.Count > 0)
            {
                foreach (DataRow sor9 in keyTable9.Rows)
                {
                    RegiSor ite9 = new RegiSor(sor9);
                    // RogzitoID is replaced by inserted_user for every row before the references
                    // are mapped, as in the first block.
                    ite9["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite9["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite9["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // EsetiGID holds a client reference too, so it goes through SzeUgyfel
                        // entries, the same ones as UgyfelID and both Kepviselo columns.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite9["EsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite9["EsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("EsetiGID hiba!");
                            }
                        }
                        // Kepviselo2ID gets its own test, so a row whose two Kepviselo columns
                        // hold different old IDs is rewritten by two different entries.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite9["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite9["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite9["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite9["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID goes through JogiSzemely entries; an empty Value throws
                        // "HatGyHivatalID hiba!".
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite9["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite9["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // UgyintID goes through Dolgozo entries. No KerelemID test appears in this
                        // block, unlike the GyHivEletpKjMain block.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite9["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite9["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // Among the names are EsetiGID, Kepviselo1ID, Kepviselo2ID, HatGyHivatalID,
                // UgyintID and RogzitoID, matching the columns changed above. KerelemID is neither
                // rewritten nor listed for this table.
                string table19bestring = "UgyfelID,RogzitoID,Datum,Iratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,Kepviselo1ID,Kepviselo1Titulus,HatTipus\r\n                    HatTartalma,VedelembeVetel,EsetiGID,KovFelulVizs,EsetiGElszamolas,Kepviselo2ID,Kepviselo2Titulus,UgyintID";
                // Six-argument form: besides the column list it passes "ID" and the text "Családi
                // pótlék természetben". Every table in this method whose rows are looked up by a
                // later block is passed with such a pair; the others use the four-argument form.
                transportData(con, keyTable9, "GyHivCsaladiPotTermMain", table19bestring, "ID", "Családi pótlék természetben");
            }
            // GyHivCsalFogMain is processed before GyHivFelulv, whose FCsalFogID column is looked
            // up among entries of this table name.
            DataTable keyTable10 = adatok.getkeyTable("GyHivCsalFogMain");
            if (keyTable10 != null && keyTable10.Rows.Count > 0)
            {
                foreach (DataRow sor10 in keyTable10.Rows)
                {
                    RegiSor ite10 = new RegiSor(sor10);
                    ite10["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite10["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // KerelemID maps through GyHivKerelemMain entries, as in GyHivEletpKjMain.
                        // An empty Value throws the shared text "Gyámhivatali kérelem hiba!".
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite10["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // CsalFogadoID and CsalFogado2ID are both client references (SzeUgyfel).
                        // Each has its own test and its own message, so a failure shows which of
                        // the two had no Value.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite10["CsalFogadoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["CsalFogadoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("CsalFogadoID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite10["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // This test comes after Kepviselo1ID but runs within the same entry pass.
                        // The order of the ifs only matters if one column's new Value equals
                        // another column's old ID.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite10["CsalFogado2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["CsalFogado2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("CsalFogado2ID hiba!");
                            }
                        }
                        // HatGyHivatalID is rewritten from JogiSzemely entries; a JogiSzemely
                        // entry cannot touch the SzeUgyfel-based columns above.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite10["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite10["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite10["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // A long list that includes CsalFogadoID, CsalFogado2ID, Kepviselo1ID,
                // HatGyHivatalID, KerelemID, UgyfelID, UgyintID and RogzitoID. Columns such as
                // MegszHat or VagyonRend are passed exactly as read.
                string table20bestring = "UgyfelID,RogzitoID,Datum,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID\r\n                    MegszHat,MegszKelte,MegszEredmeny,Kepviselo1ID,Kepviselo1Titulus,LezarasDatum,Feljegyzesek,HatTipus,HatTartalma,KovFelulVizs,CsalFogadoID\r\n                    GyamTisz,VagyonRend,AtmNeveltGyermek,VedVetElrend,CsalFogado2ID,MegszJogero,UgyintID";
                // Six-argument form with "ID" and "Családba fogadás"; GyHivFelulv later looks up
                // entries named GyHivCsalFogMain.
                transportData(con, keyTable10, "GyHivCsalFogMain", table20bestring, "ID", "Családba fogadás");
            }
            // keyTable11 rows are used twice. First they are the source of GyHivJegyzokonyvek
            // rows; then, after a second mapping pass over the very same DataTable, they are the
            // source of GyHivCsalJogallasMain rows.
            DataTable keyTable11 = adatok.getkeyTable("GyHivCsalJogallasMain");
            if (keyTable11 != null && keyTable11.Rows.Count > 0)
            {
                foreach (DataRow sor11 in keyTable11.Rows)
                {
                    // First-pass wrapper. RogzitoID is not touched in this pass; that happens only
                    // in the second pass further down.
                    RegiSor ite11 = new RegiSor(sor11);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // SzervID is the only column translated in the first pass, through
                        // JogiSzemely entries. It is one of the four names passed for
                        // GyHivJegyzokonyvek.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite11["SzervID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite11["SzervID"] = k.Value;
                            }
                            else
                            {
                                // A throw here comes before both transportData calls of this
                                // block. Neither GyHivJegyzokonyvek nor GyHivCsalJogallasMain then
                                // gets any row from this table.
                                throw new Exception("SzervID hiba!");
                            }
                        }
                    }
                }
                // Four names, taken from the same rows that later feed the much longer
                // GyHivCsalJogallasMain list.
                string table21bestring = "Nev,SzervID,Szama,Kelte";
                // GyHivJegyzokonyvek is transported with "ID" and "Jegyzőkönyvek" before the
                // second pass. The A_JegyzkID lookup below searches entries of that name, so this
                // call has to stay ahead of that pass.
                transportData(con, keyTable11, "GyHivJegyzokonyvek", table21bestring, "ID", "Jegyzőkönyvek");

                // Second loop over the same keyTable11.Rows. Each row gets a new RegiSor wrapper;
                // the first-pass wrappers are not reused.
                foreach (DataRow sor21 in keyTable11.Rows)
                {
                    // ite21 is local to this loop body. The GyHivVeszUgyfelMain block further down
                    // declares its own ite21 without clashing, because the two scopes do not
                    // overlap.
                    RegiSor ite21 = new RegiSor(sor21);
                    // RogzitoID is set only in this pass. The name is absent from the
                    // GyHivJegyzokonyvek list but present in the GyHivCsalJogallasMain list.
                    ite21["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // Twelve tests follow, each of a different column. One SzeUgyfel entry can
                        // rewrite up to six columns of the same row at once if they all hold its
                        // OldID.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite21["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }

                        // E_EsetiGID, D_EsetiGID and C_EsetiGID are separate client columns with
                        // separate messages. A row whose D and C columns both hold 63 has both
                        // rewritten by the one entry (SzeUgyfel, "63", …).
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["E_EsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["E_EsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("E_EsetiGID hiba!");
                            }
                        }
                        // Kepviselo1ID is checked as in the other tables. This table has no
                        // Kepviselo2ID test.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // MehmagApa and MehmagAnya are looked up as SzeUgyfel references even
                        // though their names have no ID suffix; an empty Value throws with the
                        // column name.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["MehmagApa"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["MehmagApa"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("MehmagApa hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["MehmagAnya"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["MehmagAnya"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("MehmagAnya hiba!");
                            }
                        }

                        // D_EsetiGID shares the SzeUgyfel entries with E_ and C_EsetiGID; the test
                        // order among them has no effect unless a new Value equals another
                        // column's old ID.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["D_EsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["D_EsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("D_EsetiGID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["C_EsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["C_EsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("C_EsetiGID hiba!");
                            }
                        }

                        // B_HatHozGyamhID, C_BirosagID, D_EsetiGKirGyamhID and D_BirosagID all go
                        // through JogiSzemely entries, the same table as SzervID in the first
                        // pass.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite21["B_HatHozGyamhID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["B_HatHozGyamhID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("B_HatHozGyamhID hiba!");
                            }
                        }
                        // C_BirosagID is mapped independently of B_HatHozGyamhID; a row may hold
                        // the same old JogiSzemely ID in several of these columns, and all of them
                        // are rewritten.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite21["C_BirosagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["C_BirosagID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("C_BirosagID hiba!");
                            }
                        }

                        // D_EsetiGKirGyamhID uses JogiSzemely entries, unlike D_EsetiGID above,
                        // which uses SzeUgyfel entries.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite21["D_EsetiGKirGyamhID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["D_EsetiGKirGyamhID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("D_EsetiGKirGyamhID hiba!");
                            }
                        }
                        // D_BirosagID has its own message, so a failure names the column that had
                        // no Value.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite21["D_BirosagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["D_BirosagID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("D_BirosagID hiba!");
                            }
                        }

                        // A_JegyzkID goes through GyHivJegyzokonyvek entries, the table
                        // transported just above in this block. It is the only lookup of that
                        // table name in the method.
                        if (k.TableName.Equals("GyHivJegyzokonyvek") && k.OldID.Equals(ite21["A_JegyzkID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["A_JegyzkID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("A_JegyzkID hiba!");
                            }
                        }
                        // UgyintID maps through Dolgozo entries and throws the shared "Ügyintéző
                        // hiba!" text.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite21["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // RogzitoID and A_JegyzkID are in this list, along with all the other rewritten
                // columns. SzervID, translated in the first pass, is not.
                string table22bestring = "UgyfelID,Datum,RogzitoID,Meginditva,RendezesModja,B_HatHozGyamhID,B_HatSzama,B_Kelte,B_Jogeros\r\n                    C_BirosagID,C_IteletSzama,C_Kelte,C_Jogeros,C_BirosagDontes,D_EsetiGKirGyamhID,D_HatSzama,D_Kelte,D_Jogeros,D_EsetiGID,D_IteletSzama\r\n                    D_IteletKelte,D_IteletJogeros,D_BirosagDontes,D_BirosagID,Kepviselo1ID,LezarasDatum,EljarasAllapot,Ugyiratszam,KerelemID,Kepviselo1Titulus\r\n                    ApaJogallas,C_EsetiGID,NevGyHivAltalMega,E_EsetiGID,E_Szama,E_Kelte,E_Jogero,C_HatSzama,C_HatKelte,C_HatJogeros,UgyintID,A_JegyzkID\r\n                    MehmagApa,MehmagAnya,MehMagzat";
                // Four-argument form for GyHivCsalJogallasMain; no later block looks up entries of
                // this table name.
                transportData(con, keyTable11, "GyHivCsalJogallasMain", table22bestring);
            }
            // GyHivCselKepNemEriTamttDonHozlMain rows get no RogzitoID stamp, and no RogzitoID
            // appears in its column list.
            DataTable keyTable12 = adatok.getkeyTable("GyHivCselKepNemEriTamttDonHozlMain");
            if (keyTable12 != null && keyTable12.Rows.Count > 0)
            {
                foreach (DataRow sor12 in keyTable12.Rows)
                {
                    // The wrapper is created for every row, even when no entry matches any of its
                    // six columns.
                    RegiSor ite12 = new RegiSor(sor12);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // SegitoID is a client reference and maps through SzeUgyfel entries, like
                        // UgyfelID elsewhere.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite12["SegitoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite12["SegitoID"] = k.Value;
                            }
                            else
                            {
                                // The message is the generic "Ügyfél hiba!" even though the column
                                // is SegitoID; the other five columns of this block throw with
                                // their own names.
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // SegitsegreSzoruloID is checked against the same SzeUgyfel entries as
                        // SegitoID, so a row holding the same old ID in both gets both rewritten.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite12["SegitsegreSzoruloID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite12["SegitsegreSzoruloID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("SegitsegreSzoruloID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite12["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite12["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // KirGyamID is treated as a SzeUgyfel reference, while SegitoBirID below
                        // goes through JogiSzemely entries.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite12["KirGyamID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite12["KirGyamID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("KirGyamID hiba!");
                            }
                        }

                        // SegitoBirID maps through JogiSzemely; its test does not depend on the
                        // SzeUgyfel tests above.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite12["SegitoBirID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite12["SegitoBirID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("SegitoBirID hiba!");
                            }
                        }

                        // UgyintID maps through Dolgozo entries.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite12["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite12["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // Of the ID columns in this list, SegitsegreSzoruloID, SegitoID, SegitoBirID,
                // KirGyamID, Kepviselo1ID and UgyintID are rewritten above. Segito2ID keeps its
                // source value.
                string table23bestring = "SegitsegreSzoruloID,SegitoID,SegitoBirHatszama,SegitoBirHatKelte,SegitoBirHatJogeros,KirGyamHatszam,KirGyamHatKelte\r\n                    KirGyamHatJogeros,SegitoBirID,KirGyamID,UgyintID,Datum,Kepviselo1ID,Kepviselo1Titulus,Jellege,Ugycsoportok,CselkReszKorl,CSRKUgycsoportok\r\n                    Segito2ID,KirGyam2Hatszam,KirGyam2HatKelte,KirGyam2HatJogeros,SegitokFeladatMegoszt,TamFelment_A,TamElmozd_B,TamFelfugg_C\r\n                    TMegsz_A_Datum,TMegsz_A_Indok,TMegsz_A_Szama,TMegsz_A_Kelte,TMegsz_A_Jogeros\r\n                    TMegsz_B_Datum,TMegsz_B_Indok,TMegsz_B_Szama,TMegsz_B_Kelte,TMegsz_B_Jogeros\r\n                    TMegsz_C_Szama,TMegsz_C_Kelte,TMegsz_D_Datum,MasikTamOnKirend,SegitoTipus";
                // Four-argument form; no later block looks up this table name.
                transportData(con, keyTable12, "GyHivCselKepNemEriTamttDonHozlMain", table23bestring);
            }
            // GyHivGyermekFoglalkEngMain gets the same six lookups as GyHivEletpKjMain: UgyfelID,
            // KerelemID, both Kepviselo columns, HatGyHivatalID and UgyintID.
            DataTable keyTable13 = adatok.getkeyTable("GyHivGyermekFoglalkEngMain");
            if (keyTable13 != null && keyTable13.Rows.Count > 0)
            {
                foreach (DataRow sor13 in keyTable13.Rows)
                {
                    RegiSor ite13 = new RegiSor(sor13);
                    // RogzitoID is stamped with inserted_user for every row before the lookups.
                    ite13["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite13["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite13["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // KerelemID goes through GyHivKerelemMain entries. Without one the source
                        // value stays.
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite13["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite13["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // Kepviselo2ID and Kepviselo1ID are independent tests over the SzeUgyfel
                        // entries.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite13["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite13["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite13["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite13["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely; an empty Value throws
                        // "HatGyHivatalID hiba!".
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite13["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite13["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite13["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite13["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes RogzitoID and every rewritten column; FoglalkModja and
                // Engedelyez are passed as read.
                string table24bestring = "UgyfelID,RogzitoID,HatGyHivatalID,HatSzam,HatKelte,HatTipus,HatJogero,HatTartalma,Feljegyzesek,KerelemID,UgyIratszam\r\n                    Datum,Kepviselo1ID,Kepviselo1Titulus,FoglalkModja,Engedelyez,Kepviselo2ID,Kepviselo2Titulus,UgyintID";
                // Four-argument form; GyHivGyermekFoglalkEngMain is not looked up by any later
                // block.
                transportData(con, keyTable13, "GyHivGyermekFoglalkEngMain", table24bestring);
            }
            // GyHivIskolaztatasiSzunetMain is handled before GyHivFelulv, whose FIskolaztatID
            // column looks up entries of this table name.
            DataTable keyTable14 = adatok.getkeyTable("GyHivIskolaztatasiSzunetMain");
            if (keyTable14 != null && keyTable14.Rows.Count > 0)
            {
                foreach (DataRow sor14 in keyTable14.Rows)
                {
                    RegiSor ite14 = new RegiSor(sor14);
                    ite14["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite14["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite14["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite14["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite14["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // EsetiGID is tested after Kepviselo1ID against the same SzeUgyfel
                        // entries; both are rewritten when they hold the same old ID.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite14["EsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite14["EsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("EsetiGID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely. This block has no KerelemID or
                        // Kepviselo2ID test.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite14["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite14["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite14["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite14["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The names include EsetiGID, HatGyHivatalID, Kepviselo1ID, UgyintID and
                // RogzitoID; the other flags and dates are passed unchanged.
                string table25bestring = "UgyfelID,RogzitoID,Datum,Iratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,Kepviselo1ID,Kepviselo1Titulus,Elerte50Orat\r\n                    HatTipus,HatTartalma,VedelembeVetel,Kezdemenyezes,Jogosult,FennallSzunetOka,StatMegszunOka,KovFelulVizs,StatSzunRGYK,EsetiGondnKirend\r\n                    EsetiGID,UgyintID";
                // Six-argument form with "ID" and "Iskoláztatási támogatás szüneteltetése",
                // matching the later lookup from GyHivFelulv.
                transportData(con, keyTable14, "GyHivIskolaztatasiSzunetMain", table25bestring, "ID", "Iskoláztatási támogatás szüneteltetése");
            }
            // GyHivJognyilCselkepKorlaMain is transported before
            // GyHivJognyilCselkepKorlaGondnJavasolt, whose FKID is looked up among entries of this
            // name.
            DataTable keyTable15 = adatok.getkeyTable("GyHivJognyilCselkepKorlaMain");
            if (keyTable15 != null && keyTable15.Rows.Count > 0)
            {
                foreach (DataRow sor15 in keyTable15.Rows)
                {
                    // RogzitoID is not stamped for this table, and the column list does not
                    // contain it.
                    RegiSor ite15 = new RegiSor(sor15);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite15["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite15["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite15["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite15["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // JogNyilAdoID is a client reference (SzeUgyfel), checked independently of
                        // UgyfelID and Kepviselo1ID.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite15["JogNyilAdoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite15["JogNyilAdoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("JogNyilAdoID hiba!");
                            }
                        }
                        // UgyintID maps through Dolgozo.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite15["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite15["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // Six names, and all four rewritten columns are among them.
                string table26bestring = "JogNyilAdoID,UgyfelID,Datum,UgyintID,Kepviselo1ID,Kepviselo1Titulus";
                // Six-argument form with "ID" and its text; the GondnJavasolt block later relies
                // on entries named after this table.
                transportData(con, keyTable15, "GyHivJognyilCselkepKorlaMain", table26bestring, "ID", "Jognyilatkozat a cselekvőképesség későbbi korlátozására");
            }
            // The whole GyHivNevezettGyamMain block is gated on Selected_Family having rows.
            // Without such rows getkeyTable is not even asked for this table, so none of its rows
            // are transported.
            if (adatok.Selected_Family != null && adatok.Selected_Family.Rows.Count > 0)
            {
                // Inside the gate the usual null and row-count checks still apply.
                DataTable keyTable16 = adatok.getkeyTable("GyHivNevezettGyamMain");
                if (keyTable16 != null && keyTable16.Rows.Count > 0)
                {
                    foreach (DataRow sor16 in keyTable16.Rows)
                    {
                        // One wrapper per row; the CsaladID handling below is special to this
                        // table.
                        RegiSor ite16 = new RegiSor(sor16);
                        // The original CsaladID text is saved before the column is cleared on the
                        // next line. Without this copy the SzeCsalad lookup would compare OldID
                        // against the cleared value instead of the source ID.
                        string oldCsaladID16 = ite16["CsaladID"].ToString();
                        // CsaladID is cleared in advance. A row whose family has no SzeCsalad
                        // entry ends with NULL, unlike the other columns, which keep their source
                        // value when nothing matches.
                        ite16["CsaladID"] = DBNull.Value;
                        // RogzitoID is stamped after the CsaladID reset but before any lookup.
                        ite16["RogzitoID"] = inserted_user;
                        // SzeUgyfel asszociálása
                        foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                        {
                            // UgyfelID, GyermekID and GyamsKizartID are all SzeUgyfel references
                            // and are handled by the usual throw-on-empty rule.
                            if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite16["UgyfelID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(k.Value))
                                {
                                    ite16["UgyfelID"] = k.Value;
                                }
                                else
                                {
                                    throw new Exception("Ügyfél hiba!");
                                }
                            }
                            // GyermekID has its own message, unlike the GyermekID of
                            // GyHivBuntetoEljarasok, which throws "Ügyfél hiba!".
                            if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite16["GyermekID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(k.Value))
                                {
                                    ite16["GyermekID"] = k.Value;
                                }
                                else
                                {
                                    throw new Exception("GyermekID hiba!");
                                }
                            }
                            // GyamsKizartID follows the same rule: rewritten on a match with a
                            // Value, exception on a match without one.
                            if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite16["GyamsKizartID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(k.Value))
                                {
                                    ite16["GyamsKizartID"] = k.Value;
                                }
                                else
                                {
                                    throw new Exception("GyamsKizartID hiba!");
                                }
                            }
                            // Compared against the saved text, not the column. Worked example:
                            // CsaladID 7 and the entry (SzeCsalad, "7", "31") store "31"; with no
                            // entry for "7" the column stays NULL.
                            if (k.TableName.Equals("SzeCsalad") && k.OldID.Equals(oldCsaladID16))
                            {
                                if (!string.IsNullOrEmpty(k.Value))
                                {
                                    // Only a SzeCsalad match with a non-empty Value restores a
                                    // reference into CsaladID.
                                    ite16["CsaladID"] = k.Value;
                                }
                                else
                                {
                                    // A matched entry without a Value does not throw here.
                                    // CsaladID stays NULL, the one column in this block where that
                                    // is accepted.
                                    ite16["CsaladID"] = DBNull.Value;
                                }
                            }
                            // UgyintID maps through Dolgozo entries and throws on an empty Value
                            // as elsewhere.
                            if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite16["UgyintID"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(k.Value))
                                {
                                    ite16["UgyintID"] = k.Value;
                                }
                                else
                                {
                                    throw new Exception("Ügyintéző hiba!");
                                }
                            }
                        }
                    }
                    // The list includes CsaladID, which is either a mapped SzeCsalad value or
                    // NULL, never the original source ID.
                    string table27bestring = "UgyfelID,Datum,GyamsKizartID,CsaladID,RogzitoID,GyermekID,UgyintID";
                    // Four-argument form; no later block looks up this table.
                    transportData(con, keyTable16, "GyHivNevezettGyamMain", table27bestring);
                }
            }
            // The table name is spelled "GyhivOrokbefogadasElott" with a lowercase h. The
            // FOrokbefogadasElott lookup in GyHivFelulv uses the same spelling, which matters
            // because Equals is case-sensitive.
            DataTable keyTable17 = adatok.getkeyTable("GyhivOrokbefogadasElott");
            if (keyTable17 != null && keyTable17.Rows.Count > 0)
            {
                foreach (DataRow sor17 in keyTable17.Rows)
                {
                    RegiSor ite17 = new RegiSor(sor17);
                    // RogzitoID is stamped; the column list also contains RogzitesDatuma, which is
                    // passed as read.
                    ite17["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite17["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite17["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite17["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite17["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // UgyfelTarsID is a second client column and maps through the same
                        // SzeUgyfel entries as UgyfelID.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite17["UgyfelTarsID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite17["UgyfelTarsID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("UgyfelTarsID hiba!");
                            }
                        }
                        // HatJogiSzemelyID maps through JogiSzemely entries, like HatGyHivatalID
                        // elsewhere.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite17["HatJogiSzemelyID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite17["HatJogiSzemelyID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatJogiSzemelyID hiba!");
                            }
                        }
                        // HosszabbJogiSzemelyID is tested separately, so the two JogiSzemely
                        // columns may map to different new IDs.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite17["HosszabbJogiSzemelyID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite17["HosszabbJogiSzemelyID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HosszabbJogiSzemelyID hiba!");
                            }
                        }

                        // The column is named UgyintezoID here, not UgyintID, but it uses the same
                        // Dolgozo entries.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite17["UgyintezoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite17["UgyintezoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes UgyintezoID, HatJogiSzemelyID, HosszabbJogiSzemelyID,
                // KerelemID, UgyfelID, UgyfelTarsID and RogzitoID.
                string table28bestring = "NyilvDatum,Ugyiratszam,EljarasAllapot,Meginditva,UgyfelID,UgyfelTarsID,HatSzam,HatKelte,HatJogero,MegszKelte,Dontes\r\n                    HosszabbDatum,HosszabbUgyiratszam,HosszabbHatSzam,HosszabbHatKelte,HosszabbHatJogero,MaxGyermek,RogzitoID,RogzitesDatuma,HatTipus\r\n                    HatJogiSzemelyID,HatTartalma,ElrendelesTip,HosszabbJogiSzemelyID,LezarasDatum,HosszabbMegszKelte,KerelemID,KovFelulVizs,alkalmas_testver\r\n                    alkalmas_fogyatekos,HosszabbDontes,UgyintezoID,UgyfelAllapot";
                // Six-argument form; GyHivFelulv looks up entries under this exact lowercase-h
                // name.
                transportData(con, keyTable17, "GyhivOrokbefogadasElott", table28bestring, "ID", "Örökbefogadás előtti eljárás");
            }
            // GyHivSzuloiHazElhagyasMain gets UgyfelID, KerelemID, BefogadoID, Kepviselo1ID,
            // HatGyHivatalID and UgyintID mapped.
            DataTable keyTable18 = adatok.getkeyTable("GyHivSzuloiHazElhagyasMain");
            if (keyTable18 != null && keyTable18.Rows.Count > 0)
            {
                foreach (DataRow sor18 in keyTable18.Rows)
                {
                    RegiSor ite18 = new RegiSor(sor18);
                    // RogzitoID is stamped with inserted_user.
                    ite18["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite18["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite18["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite18["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite18["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // BefogadoID is a client reference through SzeUgyfel; an empty Value
                        // throws "BefogadoID hiba!".
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite18["BefogadoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite18["BefogadoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("BefogadoID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite18["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite18["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite18["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite18["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }

                        // UgyintID maps through Dolgozo.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite18["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite18["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // This list starts with RogzitoID. Order within the string has no effect in this
                // method, which passes it through unchanged.
                string table29bestring = "RogzitoID,UgyfelID,Datum,UgyIratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID,Kepviselo1ID\r\n                    Kepviselo1Titulus,Feljegyzesek,HatTipus,HatTartalma,EngedelyVissza,Kornytan,BefMeghallgatasa,BefogadoID,UgyintID";
                // Four-argument form.
                transportData(con, keyTable18, "GyHivSzuloiHazElhagyasMain", table29bestring);
            }
            // The long table name is written identically in getkeyTable and in transportData. A
            // mismatch between the two would pair the rows with a different destination name.
            DataTable keyTable19 = adatok.getkeyTable("GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain");
            if (keyTable19 != null && keyTable19.Rows.Count > 0)
            {
                foreach (DataRow sor19 in keyTable19.Rows)
                {
                    RegiSor ite19 = new RegiSor(sor19);
                    // RogzitoID is stamped before the lookups.
                    ite19["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite19["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite19["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite19["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely; the thrown text here is
                        // "Hivatal hiba!" rather than the column name used in other tables.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite19["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Hivatal hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite19["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                        // LHTelepID goes through CimTelepules entries and LHUtcaID through CimUtca
                        // entries. Neither table is transported in this method.
                        if (k.TableName.Equals("CimTelepules") && k.OldID.Equals(ite19["LHTelepID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["LHTelepID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Település hiba!");
                            }
                        }
                        // LHUtcaID is tested independently of LHTelepID; an unmatched street keeps
                        // its source value even when the town was remapped.
                        if (k.TableName.Equals("CimUtca") && k.OldID.Equals(ite19["LHUtcaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite19["LHUtcaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Település hiba!");
                            }
                        }
                    }
                }
                // The list includes LHTelepID, LHUtcaID, HatGyHivatalID, KerelemID, Kepviselo1ID,
                // UgyintID, UgyfelID and RogzitoID.
                string table30bestring = "UgyfelID,LHTelepID,LHUtcaID,LHHazszam,RogzitoID,HatGyHivatalID,HatSzam,HatKelte,HatTipus,HatJogero,HatTartalma\r\n                    Feljegyzesek,OrokbefogEng,KerelemID,UgyIratszam,Datum,Kepviselo1ID,Kepviselo1Titulus,UgyintID,TitkosTerhesseg";
                // Four-argument form with the same long name as in getkeyTable.
                transportData(con, keyTable19, "GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain", table30bestring);
            }
            // GyHivVeglKulfTavMain follows the common pattern with one extra client column,
            // JogNyilatkTevoID.
            DataTable keyTable20 = adatok.getkeyTable("GyHivVeglKulfTavMain");
            if (keyTable20 != null && keyTable20.Rows.Count > 0)
            {
                foreach (DataRow sor20 in keyTable20.Rows)
                {
                    RegiSor ite20 = new RegiSor(sor20);
                    // RogzitoID is replaced for every row.
                    ite20["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite20["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite20["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite20["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite20["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // JogNyilatkTevoID maps through SzeUgyfel; an entry matching both it and
                        // UgyfelID rewrites both.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite20["JogNyilatkTevoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite20["JogNyilatkTevoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("JogNyilatkTevoID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite20["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite20["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite20["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite20["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite20["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite20["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // All six rewritten columns and RogzitoID are in this list.
                string table31bestring = "UgyfelID,RogzitoID,Datum,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,Kepviselo1ID,Kepviselo1Titulus,HatTipus\r\n                    HatTartalma,KerelemID,JogNyilatkTevoID,Feljegyzesek,UgyintID";
                // Four-argument form.
                transportData(con, keyTable20, "GyHivVeglKulfTavMain", table31bestring);
            }
            // GyHivVeszUgyfelMain only has UgyfelID translated; no RogzitoID is stamped or listed.
            DataTable keyTable21 = adatok.getkeyTable("GyHivVeszUgyfelMain");
            if (keyTable21 != null && keyTable21.Rows.Count > 0)
            {
                foreach (DataRow sor21 in keyTable21.Rows)
                {
                    // This ite21 is a new variable in its own loop scope, unrelated to the ite21
                    // of the GyHivCsalJogallasMain pass.
                    RegiSor ite21 = new RegiSor(sor21);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // Worked example: UgyfelID 9 and the entry (SzeUgyfel, "9", "1204") give
                        // "1204"; with no entry for "9" the column stays 9.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite21["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite21["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                    }
                }
                // Four names; UgyfelID is the only reference among them.
                string table32bestring = "VeszKezdete,VeszVege,UgyfelID,Jelzes";
                // Four-argument form.
                transportData(con, keyTable21, "GyHivVeszUgyfelMain", table32bestring);
            }
            // SzeIngatlanCim has no RogzitoID stamp. Its list has RogzitesDatuma, which is passed
            // as read.
            DataTable keyTable22 = adatok.getkeyTable("SzeIngatlanCim");
            if (keyTable22 != null && keyTable22.Rows.Count > 0)
            {
                foreach (DataRow sor22 in keyTable22.Rows)
                {
                    // The wrapper exposes UgyfelID, TelepulesID and UtcaID for the three lookups.
                    RegiSor ite22 = new RegiSor(sor22);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // UgyfelID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite22["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite22["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // TelepulesID maps through CimTelepules entries, the same table as
                        // LHTelepID above.
                        if (k.TableName.Equals("CimTelepules") && k.OldID.Equals(ite22["TelepulesID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite22["TelepulesID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Település hiba!");
                            }
                        }
                        // UtcaID maps through CimUtca entries and throws "Utca hiba!" on an empty
                        // Value.
                        if (k.TableName.Equals("CimUtca") && k.OldID.Equals(ite22["UtcaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite22["UtcaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Utca hiba!");
                            }
                        }
                    }
                }
                // The list includes UgyfelID, TelepulesID and UtcaID; the house-number and date
                // columns are passed as read.
                string table33bestring = "UgyfelID,HelyrajziSzam,Ev,TelepulesID,UtcaID,RogzitesDatuma,Elsodleges,Epulet,LepcsoHaz,Emelet,Ajto,HazSz\r\n                    IngUgyiratszam,IngDatum,IngJogeros,IngMegjegyzes,IngHatTipus";
                // Four-argument form.
                transportData(con, keyTable22, "SzeIngatlanCim", table33bestring);
            }
            // "GyhivGyamKirendeles" also has a lowercase h, and the same spelling is used in
            // transportData.
            DataTable keyTable23 = adatok.getkeyTable("GyhivGyamKirendeles");
            if (keyTable23 != null && keyTable23.Rows.Count > 0)
            {
                foreach (DataRow sor23 in keyTable23.Rows)
                {
                    RegiSor ite23 = new RegiSor(sor23);
                    // RogzitoID is stamped; the list also carries RogzitesDatuma unchanged.
                    ite23["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // GyermekID maps through SzeUgyfel and throws the generic "Ügyfél hiba!".
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite23["GyermekID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite23["GyermekID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // KepviseloID, without a number, is a client reference checked against
                        // SzeUgyfel entries.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite23["KepviseloID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite23["KepviseloID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("KepviseloID hiba!");
                            }
                        }
                        // JogiSzemelyID maps through JogiSzemely entries.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite23["JogiSzemelyID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite23["JogiSzemelyID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("JogiSzemelyID hiba!");
                            }
                        }
                        // UgyintezoID, as in GyhivOrokbefogadasElott, maps through Dolgozo
                        // entries.
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite23["UgyintezoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite23["UgyintezoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes UgyintezoID, GyermekID, JogiSzemelyID, KepviseloID and
                // RogzitoID.
                string table34bestring = "NyilvDatum,UgyintezoID,GyermekID,JogiSzemelyID,HatSzam,HatKelte,HatJogero,KepviseloID,Kezdete,Vege,RogzitoID\r\n                    RogzitesDatuma,KirendelesOka";
                // Four-argument form.
                transportData(con, keyTable23, "GyhivGyamKirendeles", table34bestring);
            }
            // GyHivIgazolatlanJelzesek has no RogzitoID; three columns are translated.
            DataTable keyTable24 = adatok.getkeyTable("GyHivIgazolatlanJelzesek");
            if (keyTable24 != null && keyTable24.Rows.Count > 0)
            {
                foreach (DataRow sor24 in keyTable24.Rows)
                {
                    // One wrapper per row, used by the three tests below.
                    RegiSor ite24 = new RegiSor(sor24);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite24["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite24["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // IskID maps through JogiSzemely entries; an empty Value throws "IskID
                        // hiba!".
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite24["IskID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite24["IskID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("IskID hiba!");
                            }
                        }
                        // TanuloStatusz is remapped through GyHivKodTanuloiStatusz entries, so a
                        // status code is translated in the same way as a row reference.
                        if (k.TableName.Equals("GyHivKodTanuloiStatusz") && k.OldID.Equals(ite24["TanuloStatusz"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite24["TanuloStatusz"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("TanuloStatusz hiba!");
                            }
                        }
                    }
                }
                // Six names, of which UgyfelID, IskID and TanuloStatusz are rewritten.
                string table35bestring = "UgyfelID,Datum,Jelzes,IskID,IntezkIgenyel,TanuloStatusz";
                // Four-argument form.
                transportData(con, keyTable24, "GyHivIgazolatlanJelzesek", table35bestring);
            }
            // GyHivHazKotEng maps UgyfelID, KerelemID, Ugyfel2ID, AnyaKonyvVezetoID,
            // HatGyHivatalID and UgyintID.
            DataTable keyTable25 = adatok.getkeyTable("GyHivHazKotEng");
            if (keyTable25 != null && keyTable25.Rows.Count > 0)
            {
                foreach (DataRow sor25 in keyTable25.Rows)
                {
                    RegiSor ite25 = new RegiSor(sor25);
                    // RogzitoID is stamped with inserted_user.
                    ite25["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite25["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite25["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite25["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite25["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        // Ugyfel2ID is a second client column checked against SzeUgyfel entries; a
                        // matched entry without a Value throws "Ugyfel2ID hiba!".
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite25["Ugyfel2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite25["Ugyfel2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ugyfel2ID hiba!");
                            }
                        }
                        // AnyaKonyvVezetoID is also looked up among SzeUgyfel entries, not
                        // JogiSzemely ones.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite25["AnyaKonyvVezetoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite25["AnyaKonyvVezetoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("AnyaKonyvVezetoID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite25["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite25["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite25["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite25["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // All rewritten columns and RogzitoID are in the list.
                string table36bestring = "UgyfelID,RogzitoID,Datum,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID,Feljegyzesek,HatTipus\r\n                    HatTartalma,AnyaKonyvVezetoID,SzemelyesMeghallgatas,KornyezetTanulmany,Varandos,HazassagMegtortent,HazKotDatuma,Ugyfel2ID\r\n                    GyvSzakell,UgyintID,VedVet";
                // Four-argument form.
                transportData(con, keyTable25, "GyHivHazKotEng", table36bestring);
            }
            // GyHivCsalBelEr maps UgyfelID, KerelemID, Kepviselo1ID and BantalmazoID, plus two
            // JogiSzemely columns and UgyintID.
            DataTable keyTable26 = adatok.getkeyTable("GyHivCsalBelEr");
            if (keyTable26 != null && keyTable26.Rows.Count > 0)
            {
                foreach (DataRow sor26 in keyTable26.Rows)
                {
                    RegiSor ite26 = new RegiSor(sor26);
                    // RogzitoID is stamped before mapping.
                    ite26["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite26["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite26["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite26["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // BantalmazoID maps through SzeUgyfel entries.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite26["BantalmazoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["BantalmazoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("BantalmazoID hiba!");
                            }
                        }
                        // HatGyHivatalID and EljaroBirID both use JogiSzemely entries and are
                        // rewritten together when they hold the same old ID.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite26["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }

                        // EljaroBirID throws "EljaroBirID hiba!" when its entry has no Value.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite26["EljaroBirID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["EljaroBirID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("EljaroBirID hiba!");
                            }
                        }

                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite26["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite26["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes BantalmazoID, EljaroBirID and the common columns.
                string table37bestring = "UgyfelID,RogzitoID,KerelemID,EljarasAllapot,Meginditva,Ugyiratszam,Datum,LezarasDatum,Feljegyzesek,HatGyHivatalID\r\n                    HatSzam,HatKelte,HatTipus,HatJogero,HatTartalma,MegszHat,MegszKelte,MegszEredmeny,Kepviselo1ID,Kepviselo1Titulus,BantalmazoID,Intezkedes\r\n                    HatForras,KeresetLevSzam,EljaroBirID,KeresetlevelKelte,IteletSzam,IteletKelt,BirDontes,IteletJogero,UgyintID";
                // Four-argument form.
                transportData(con, keyTable26, "GyHivCsalBelEr", table37bestring);
            }
            // GyHivOrokbefGyerOrokbefNyilvMain has nine mapped columns: four SzeUgyfel-based
            // besides EsetiGID and GondozoID, three JogiSzemely-based and UgyintID.
            DataTable keyTable27 = adatok.getkeyTable("GyHivOrokbefGyerOrokbefNyilvMain");
            if (keyTable27 != null && keyTable27.Rows.Count > 0)
            {
                foreach (DataRow sor27 in keyTable27.Rows)
                {
                    RegiSor ite27 = new RegiSor(sor27);
                    // RogzitoID is replaced for every row.
                    ite27["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // UgyfelID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite27["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // Kepviselo1ID and Kepviselo2ID below have separate tests.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite27["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // Kepviselo2ID throws "Kepviselo2ID hiba!" on an empty Value.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite27["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // AtmNevHatGyHivatalID is an office and maps through JogiSzemely entries,
                        // like HatGyHivatalID.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite27["AtmNevHatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["AtmNevHatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("AtmNevHatGyHivatalID hiba!");
                            }
                        }
                        // EsetiGID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite27["EsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["EsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("EsetiGID hiba!");
                            }
                        }
                        // GondozoID maps through SzeUgyfel, while GondIntezmenyID below maps
                        // through JogiSzemely.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite27["GondozoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["GondozoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("GondozoID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely, like AtmNevHatGyHivatalID
                        // above.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite27["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // GondIntezmenyID throws its own message on an empty Value.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite27["GondIntezmenyID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["GondIntezmenyID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("GondIntezmenyID hiba!");
                            }
                        }

                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite27["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite27["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes every rewritten column, including AtmNevHatGyHivatalID,
                // GondozoID and GondIntezmenyID.
                string table38bestring = "RogzitoID,UgyfelID,Datum,Ugyiratszam,Meginditva,HatGyHivatalID,HatSzam,HatKelte,HatJogero,HatTartalmaOrokbef\r\n                    AtmNevHatGyHivatalID,AtmNevHatKelte,AtmNevHatSzama,AtmNevHatJogero,EsetiGID,EsetiHatSzama,EsetiHatKelte,EsetiHatJogero,Kepviselo1ID\r\n                    Kepviselo1Titulus,GondozTip,GondozoID,GondIntezmenyID,HatTipus,KapcstSzunVKorl,KapcstKorlOka,KapcstSzunModja,KapcstSzunHonap,UgyintID\r\n                    Lezart,Kepviselo2ID,Kepviselo2Titulus,SzuloiFelJog,SzuloiNyilatk";
                // Four-argument form.
                transportData(con, keyTable27, "GyHivOrokbefGyerOrokbefNyilvMain", table38bestring);
            }
            // GyHivGyamGondAlattMain is transported before GyHivFelulv, whose FGyamGondAlattID
            // looks up entries of this name.
            DataTable keyTable28 = adatok.getkeyTable("GyHivGyamGondAlattMain");
            if (keyTable28 != null && keyTable28.Rows.Count > 0)
            {
                foreach (DataRow sor28 in keyTable28.Rows)
                {
                    RegiSor ite28 = new RegiSor(sor28);
                    // RogzitoID is stamped.
                    ite28["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite28["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // KerelemID maps through GyHivKerelemMain.
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite28["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite28["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite28["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite28["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // MegszHatSzerv, despite having no ID suffix, is mapped as a JogiSzemely
                        // reference.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite28["MegszHatSzerv"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["MegszHatSzerv"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("MegszHatSzerv hiba!");
                            }
                        }

                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite28["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite28["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes MegszHatSzerv, both Kepviselo columns and the common columns.
                string table39bestring = "UgyfelID,RogzitoID,Kepviselo1ID,Kepviselo1Titulus,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte\r\n                    HatJogero,KerelemID,MegszHat,MegszKelte,MegszEredmeny,LezarasDatum,HatTipus,HatTartalma,Datum,HTartMinoseg,HGyamVGondnok,GyamrOka\r\n                    GyRendHTartMinoseg,GondnTipBirosagiIteletSzam,LeltarozottVagyon,MegszJogero,MegszOka,MegszHatSzerv\r\n                    KovFelulVizs,Feljegyzesek,Kirugas,KirugGyamOka,GyamtiszMegsz,GyamtiszMegszSzama,GyamtiszMegszKelte\r\n                    GyamtiszMegszJogeros,GyamTipus,Kepviselo2ID,Kepviselo2Titulus,HTartMinoseg2,HGyamVGondnok2,GyamTipus2,UgyintID,GyamFoTipus,GyamFoTipus2";
                // Six-argument form with "ID" and "Gyámság alatt áll".
                transportData(con, keyTable28, "GyHivGyamGondAlattMain", table39bestring, "ID", "Gyámság alatt áll");
            }
            // GyHivUtogondozoiMain is transported before GyHivUtoGondAnyusDijfizus and
            // GyHivUtoGondApusDijfizus, whose FKID2 and FKID1 look up entries of this name.
            DataTable keyTable29 = adatok.getkeyTable("GyHivUtogondozoiMain");
            if (keyTable29 != null && keyTable29.Rows.Count > 0)
            {
                foreach (DataRow sor29 in keyTable29.Rows)
                {
                    RegiSor ite29 = new RegiSor(sor29);
                    // RogzitoID is stamped.
                    ite29["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite29["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite29["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite29["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // GondnokID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite29["GondnokID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["GondnokID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("GondnokID hiba!");
                            }
                        }
                        // ElhelyezesTermID maps through SzeUgyfel, while ElhelyezesNemTermID below
                        // maps through JogiSzemely.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite29["ElhelyezesTermID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["ElhelyezesTermID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("ElhelyezesTermID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite29["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // ElhelyezesNemTermID throws its own message when its entry has no Value.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite29["ElhelyezesNemTermID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["ElhelyezesNemTermID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("ElhelyezesNemTermID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite29["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite29["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes ElhelyezesTermID, ElhelyezesNemTermID, GondnokID and the
                // common columns.
                string table40bestring = "UgyfelID,RogzitoID,Datum,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID\r\n                    MegszHat,MegszKelte,MegszEredmeny,Kepviselo1ID,Kepviselo1Titulus,LezarasDatum,Feljegyzesek,HatTipus,HatTartalma,MegszJogero,KovFelulVizs\r\n                    EllFormEtk,EllFormRuhazat,EllFormEu,EllFormGond,EllFormNevel,EllFormLakhat,EllFormTana,EllFormSny,Elhelyezes,ElhTipus,ElhelyezesTermID\r\n                    ElhelyezesNemTermID,Kezdete,Vege,Jogcim,IsmeteltElrend,CselKepKorlatozo,KizaroGondnoksag,GondnokID,StatMegszOka,UgyintID";
                // Six-argument form with "ID" and "Utógondozói ellátás".
                transportData(con, keyTable29, "GyHivUtogondozoiMain", table40bestring, "ID", "Utógondozói ellátás");
            }
            // GyHivNevFelugyeletMain is transported before GyHivFelulv, whose FNevFelugyeletID
            // looks up entries of this name.
            DataTable keyTable30 = adatok.getkeyTable("GyHivNevFelugyeletMain");
            if (keyTable30 != null && keyTable30.Rows.Count > 0)
            {
                foreach (DataRow sor30 in keyTable30.Rows)
                {
                    RegiSor ite30 = new RegiSor(sor30);
                    // RogzitoID is stamped.
                    ite30["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite30["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite30["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite30["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite30["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite30["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite30["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // HatGyHivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite30["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite30["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // BirosagID also maps through JogiSzemely; one entry can rewrite both when
                        // they hold the same old ID.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite30["BirosagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite30["BirosagID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("BirosagID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite30["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite30["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes BirosagID and the common columns.
                string table41bestring = "UgyfelID,RogzitoID,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID\r\n                    MegszHat,MegszKelte,MegszEredmeny,Kepviselo1ID,Kepviselo1Titulus,LezarasDatum,Feljegyzesek,HatTipus,HatTartalma,KovFelulVizs,BirDontes\r\n                    MegszOk,Intezkedes,Datum,BirosagID,IteletSzama,IteletKelte,IteletJogeros,MegszJogero,BirnakKuldDatuma,BirDontese,IsmeteltElr,UgyintID";
                // Six-argument form with "ID" and "Nevelési felügyelet".
                transportData(con, keyTable30, "GyHivNevFelugyeletMain", table41bestring, "ID", "Nevelési felügyelet");
            }
            // GyHivIdeiglHatElhMain is transported before GyHivIdeiglHatElhMegv, whose
            // IdeiglHatElhID looks up entries of this name. This block has the most JogiSzemely
            // lookups of any table here.
            DataTable keyTable31 = adatok.getkeyTable("GyHivIdeiglHatElhMain");
            if (keyTable31 != null && keyTable31.Rows.Count > 0)
            {
                foreach (DataRow sor31 in keyTable31.Rows)
                {
                    RegiSor ite31 = new RegiSor(sor31);
                    // RogzitoID is stamped.
                    ite31["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite31["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite31["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite31["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // Kepviselo2ID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite31["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // Elh_HelyeHarmadikSz is mapped as a SzeUgyfel reference even without an
                        // ID suffix.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite31["Elh_HelyeHarmadikSz"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Elh_HelyeHarmadikSz"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Elh_HelyeHarmadikSz hiba!");
                            }
                        }
                        // Gondozas_TermSzemelyID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite31["Gondozas_TermSzemelyID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Gondozas_TermSzemelyID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gondozas_TermSzemelyID hiba!");
                            }
                        }
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite31["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // SzuloiMegsz_BirosagID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite31["SzuloiMegsz_BirosagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["SzuloiMegsz_BirosagID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("SzuloiMegsz_BirosagID hiba!");
                            }
                        }
                        // Gondozas_IntezmenyID and Gondozas_LakasOtthonID are separate JogiSzemely
                        // tests.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite31["Gondozas_IntezmenyID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Gondozas_IntezmenyID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gondozas_IntezmenyID hiba!");
                            }
                        }
                        // Gondozas_LakasOtthonID throws its own message.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite31["Gondozas_LakasOtthonID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Gondozas_LakasOtthonID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gondozas_LakasOtthonID hiba!");
                            }
                        }
                        // Elh_BirosagID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite31["Elh_BirosagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["Elh_BirosagID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Elh_BirosagID hiba!");
                            }
                        }
                        // ElhMegvalt_GyHivID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite31["ElhMegvalt_GyHivID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["ElhMegvalt_GyHivID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("ElhMegvalt_GyHivID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite31["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite31["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // A very long list that includes all the mapped columns above; ElhelyezesID and
                // JavIntezetID are passed as read.
                string table42bestring = "UgyfelID,RogzitoID,GondozasTipus,Gondozas_TermSzemelyID,Gondozas_IntezmenyID,HatGyHivatalID,HatSzam,HatKelte,ElhelyezesID\r\n                    ElhMegvalt_GyHivID,ElhMegvalt_Hatszam,ElhMegvalt_HatKelte,ElhMegvalt_Jogero,ElhMegvalt_Indoka,SzuloiMegsz_KeresetlevelSzam\r\n                    SzuloiMegsz_KeresetlevelKelte,SzuloiMegsz_BirosagID,SzuloiMegsz_IteletSzam,SzuloiMegsz_IteletKelt,SzuloiMegsz_IteletJogero\r\n                    SzuloiMegsz_BirDontes,Elh_KeresetlevelSzam,Elh_KeresetlevelKelt,Elh_BirosagID,Elh_IteletSzam,Elh_IteletKelt,Elh_IteletJogero\r\n                    Elh_BirDontes,EljarasAllapot,Meginditva,Ugyiratszam,KerelemID,Datum,Gondozas_LakasOtthonID,LezarasDatum,Feljegyzesek,HatTipus,HatJogero\r\n                    HatTartalma,MegszHat,MegszKelte,MegszJogero,MegszEredmeny,Kepviselo1ID,Kepviselo2ID,Kepviselo1Titulus,Kepviselo2Titulus,StatEljMegszunt\r\n                    GondKezd,UgyintID,SzuloiMegszSzulo,Elh_Helye,Elh_HelyeHarmadikSz,EljMegszuntEsIntezkedes,EljMegszuntEsVedelembeVet\r\n                    EljMegszuntEsGyermjAlapellatas,MPartfogas,JavIntezetID";
                // Six-argument form with "ID" and "Ideiglenes hatályú elhelyezés".
                transportData(con, keyTable31, "GyHivIdeiglHatElhMain", table42bestring, "ID", "Ideiglenes hatályú elhelyezés");
            }
            // GyHivVedelembeVetelMain is transported before GyHivVedelembeVetelOkok,
            // GyHivVedVetElrendeltIntezkedesek and GyHivFelulv, each of which looks up entries of
            // this name.
            DataTable keyTable32 = adatok.getkeyTable("GyHivVedelembeVetelMain");
            if (keyTable32 != null && keyTable32.Rows.Count > 0)
            {
                foreach (DataRow sor32 in keyTable32.Rows)
                {
                    RegiSor ite32 = new RegiSor(sor32);
                    // RogzitoID is stamped.
                    ite32["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite32["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite32["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite32["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite32["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // CsaladGondozoID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite32["CsaladGondozoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["CsaladGondozoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("CsaladGondozoID hiba!");
                            }
                        }
                        // GyermekOrvosID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite32["GyermekOrvosID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["GyermekOrvosID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("GyermekOrvosID hiba!");
                            }
                        }
                        // VedonoID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite32["VedonoID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["VedonoID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("VedonoID hiba!");
                            }
                        }
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite32["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // IskolaID, KollegiumID and OviID all map through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite32["IskolaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["IskolaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("IskolaID hiba!");
                            }
                        }
                        // KollegiumID has its own message.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite32["KollegiumID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["KollegiumID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("KollegiumID hiba!");
                            }
                        }
                        // OviID has its own message.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite32["OviID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["OviID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("OviID hiba!");
                            }
                        }
                        // KshVedVetOkaID maps through GyHivKodVedelembeVetelOka entries, the same
                        // code table FOkaID uses later in GyHivVedelembeVetelOkok.
                        if (k.TableName.Equals("GyHivKodVedelembeVetelOka") && k.OldID.Equals(ite32["KshVedVetOkaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["KshVedVetOkaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("KshVedVetOkaID hiba!");
                            }
                        }
                        // KshFelulvKimenetelID maps through GyHivKodFelulvKimenetele, a code table
                        // not transported in this method.
                        if (k.TableName.Equals("GyHivKodFelulvKimenetele") && k.OldID.Equals(ite32["KshFelulvKimenetelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["KshFelulvKimenetelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("KshFelulvKimenetelID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite32["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite32["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes every mapped column; MPPartfogoID is passed as read.
                string table43bestring = "UgyfelID,RogzitoID,Datum,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero\r\n                    CsaladGondozoID,EgeszsegiAllapot,Tanulmany,KerelemID,MegszHat,MegszKelte,MegszEredmeny,Kepviselo1ID,Kepviselo1Titulus,LezarasDatum\r\n                    KshVedVetOkaID,KshFelulvKimenetelID,IskolaID,Feljegyzesek,HatTipus,HatTartalma,KovFelulVizs,MegszJogero,Kepviselo2ID,Kepviselo2Titulus\r\n                    KshFelulvIntezk,VedonoID,GyermekOrvosID,UgyintID,ApaGyermekkelEl,KoznevIntTipus,OviID,KollegiumID,MegszOka2,MPSzama,MPKelte\r\n                    MPJogero,IskSzun,MPPartfogoID,MPKovFelulv,AtmGKerKelte,AtmGHobbit,MPMegszHatszam,MPMegszKelte,MPMegszJogero";
                // Six-argument form with "ID" and "Védelembe vétel".
                transportData(con, keyTable32, "GyHivVedelembeVetelMain", table43bestring, "ID", "Védelembe vétel");
            }
            // GyHivKkVagyoniMain is transported before GyHivGondnoksagMain, whose SzamadasID looks
            // up entries of this name.
            DataTable keyTable33 = adatok.getkeyTable("GyHivKkVagyoniMain");
            if (keyTable33 != null && keyTable33.Rows.Count > 0)
            {
                foreach (DataRow sor33 in keyTable33.Rows)
                {
                    RegiSor ite33 = new RegiSor(sor33);
                    // RogzitoID is stamped.
                    ite33["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite33["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite33["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite33["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite33["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite33["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite33["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // VagyonKezeloID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite33["VagyonKezeloID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite33["VagyonKezeloID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("VagyonKezeloID hiba!");
                            }
                        }
                        // VagyonKezelo2ID is tested separately.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite33["VagyonKezelo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite33["VagyonKezelo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("VagyonKezelo2ID hiba!");
                            }
                        }

                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite33["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite33["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes VagyonKezeloID, VagyonKezelo2ID, both Kepviselo columns and
                // UgyintID.
                string table44bestring = "Datum,UgyfelID,RogzitoID,Kepviselo1ID,Kepviselo1Titulus,Feljegyzesek,VagyonKezeloID,VagyonKezeloJogallas\r\n                    VagyonJuttatoNyilatk,ErintettVagyontargyak,GondnokoltOnJogu,IratSzam,Kepviselo1Valtozas,Kepviselo2ID,Kepviselo2Titulus,VagyonKezelo2ID\r\n                    VagyonKezelo2Jogallas,KKVagyGondn,KozrVagyoni,KozrHagyateki,HagyatekiSzama,KozrEgyeb,IngoVagyonUgy,IngatlanVagyonUgy,VagyoniErtekUgy\r\n                    MegszunNagykValas,VagyonAtadas,MegszVegzesSzam,JogNyilHatJogero,MegszOka,UgyintID";
                // Six-argument form with "ID" and "Vagyoni adatok".
                transportData(con, keyTable33, "GyHivKkVagyoniMain", table44bestring, "ID", "Vagyoni adatok");
            }
            // GyHivGondnoksagMain is transported before GyHivGondnoksagGondnKirend and
            // GyHivFelulv, which look up entries of this name; its SzamadasID refers back to
            // GyHivKkVagyoniMain.
            DataTable keyTable34 = adatok.getkeyTable("GyHivGondnoksagMain");
            if (keyTable34 != null && keyTable34.Rows.Count > 0)
            {
                foreach (DataRow sor34 in keyTable34.Rows)
                {
                    RegiSor ite34 = new RegiSor(sor34);
                    // The flag is declared inside the row loop, so it starts as true for every
                    // row.
                    bool isNotWritten = true;
                    // RogzitoID is stamped.
                    ite34["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite34["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite34["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite34["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // TobbesGondnokID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite34["TobbesGondnokID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["TobbesGondnokID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("TobbesGondnokID hiba!");
                            }
                        }

                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite34["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // GondnTipBirosagID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite34["GondnTipBirosagID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["GondnTipBirosagID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("GondnTipBirosagID hiba!");
                            }
                        }
                        // MegszHatSzerv maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite34["MegszHatSzerv"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["MegszHatSzerv"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("MegszHatSzerv hiba!");
                            }
                        }

                        // SzamadasID looks up GyHivKkVagyoniMain entries; unlike most columns, a
                        // missing match does not keep the source value.
                        if (k.TableName.Equals("GyHivKkVagyoniMain") && k.OldID.Equals(ite34["SzamadasID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                // Worked example: SzamadasID 12 and the entry (GyHivKkVagyoniMain,
                                // "12", "77") store "77" and clear the flag.
                                ite34["SzamadasID"] = k.Value;
                                // The flag records that a usable mapping was written, so the
                                // post-loop reset leaves this row's value alone.
                                isNotWritten = false;
                            }
                            else
                            {
                                // A matched entry with an empty Value sets NULL here instead of
                                // throwing; the flag stays true, so NULL is written again after
                                // the loop.
                                ite34["SzamadasID"] = DBNull.Value;
                            }
                        }

                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite34["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite34["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                    // A row whose SzamadasID had no matching entry ends with NULL rather than its
                    // source value.
                    if (isNotWritten)
                    {
                        // The reset happens only after all entries have been scanned, so a match
                        // anywhere in the list prevents it.
                        ite34["SzamadasID"] = DBNull.Value;
                    }
                }
                // The list includes SzamadasID, TobbesGondnokID, GondnTipBirosagID, MegszHatSzerv
                // and the common columns.
                string table45bestring = "UgyfelID,RogzitoID,Kepviselo1ID,Kepviselo1Titulus,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam\r\n                    HatKelte,HatJogero,KerelemID,MegszHat,MegszKelte,MegszEredmeny,LezarasDatum,HatTipus,HatTartalma,Datum,HGyamVGondnok,GondnTipus\r\n                    GondnTipBirosagID,GondnTipBirosagiIteletSzam,GondnTipBirosagiIteletKelte,GondnTipBirosagiIteletJogero,GondnTipBirosagiIteletFelulv\r\n                    TobbesGondnokID,TobbesGondnokHozzatartMinoseg,LeltarozottVagyon,MegszJogero,MegszOka,MegszHatSzerv,KovFelulVizs,Feljegyzesek,Kirugas\r\n                    KirugGondnOka,GondnModositas,GondnModositasTip,GondnMegszBirSzama,GondnMegszBirKelte,GondnMegszBirJogeros,GondnMunkadij,GondnMunkadijOsszeg\r\n                    GondnMunkadijSzama,GondnMunkadijKelte,GondnMunkadijJogeros,GondnTipBirosagiIteletEredmenye,GondnTipKorlatozo,GondnTipGondEllato,SzamadasID\r\n                    SzamadKot,Passziv,KirGyamHatszam,KirGyamHatKelte,KirGyamHatJogeros,UgyintID,GondnTipBirosagiIteletFeljegyzes,Valasztojog\r\n                    Kepviselo1HTartMinoseg,FejlRendell,MentAll,TartBentlakIntEl,VerSzCsalKorEl,SajOtthEl,VJogKizaras";
                // Six-argument form with "ID" and "Gondnokság alatt áll".
                transportData(con, keyTable34, "GyHivGondnoksagMain", table45bestring, "ID", "Gondnokság alatt áll");
            }
            // GyHivNevelesbeVettMain is transported before GyHivNevVetOkok, the three GondDijak
            // tables, GyHivNevVetSzamadas and GyHivFelulv, each of which looks up entries of this
            // name.
            DataTable keyTable35 = adatok.getkeyTable("GyHivNevelesbeVettMain");
            if (keyTable35 != null && keyTable35.Rows.Count > 0)
            {
                foreach (DataRow sor35 in keyTable35.Rows)
                {
                    RegiSor ite35 = new RegiSor(sor35);
                    // RogzitoID is stamped.
                    ite35["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite35["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite35["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite35["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        // ElhelyezesTermID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite35["ElhelyezesTermID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["ElhelyezesTermID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("ElhelyezesTermID hiba!");
                            }
                        }
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite35["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }
                        // ElhelyezesNemTermID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite35["ElhelyezesNemTermID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["ElhelyezesNemTermID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("ElhelyezesNemTermID hiba!");
                            }
                        }
                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite35["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                        // Megszoka maps through GyHivNevelesVetMegszoka entries.
                        if (k.TableName.Equals("GyHivNevelesVetMegszoka") && k.OldID.Equals(ite35["Megszoka"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["Megszoka"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Megszoka hiba!");
                            }
                        }
                        // NevelesElozmeny and NevelesVetOka below both map through
                        // GyHivNevelesVetOka entries.
                        if (k.TableName.Equals("GyHivNevelesVetOka") && k.OldID.Equals(ite35["NevelesElozmeny"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["NevelesElozmeny"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("NevelesElozmeny hiba!");
                            }
                        }
                        // NevelesVetOka throws its own message on an empty Value.
                        if (k.TableName.Equals("GyHivNevelesVetOka") && k.OldID.Equals(ite35["NevelesVetOka"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite35["NevelesVetOka"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("NevelesVetOka hiba!");
                            }
                        }
                    }
                }
                // The list includes Megszoka, NevelesVetOka, NevelesElozmeny and the placement
                // columns.
                string table46bestring = "UgyfelID,RogzitoID,Datum,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID\r\n                    MegszHat,MegszKelte,MegszEredmeny,Kepviselo1ID,Kepviselo1Titulus,LezarasDatum,Feljegyzesek,HatTipus,HatTartalma,GondSzuks,VagyonRend\r\n                    Elhelyezes,ElhTipus,SzuloiFJogMegszunt,SzuloiFJogMegszHatsz,MegszJogero,KovFelulVizs,Kapcstart,ElhelyezesTermID,ElhelyezesNemTermID\r\n                    Megszoka,NevelesVetOka,NevelesElozmeny,EgyebOka,KovSzamadas,Orokbefogadhato,UgyintID,SzulokKapcs,GyElhelyezesSzama,GyElhelyezesKelte\r\n                    GyElhelyezesJogeros,DontesJelleg,ElhelyezesNSZ,ElhelyezesGYO,MPSzama,MPKelte,MPJogero,MPPartfogoID,MPKovFelulv,MegszOrokbefoHatSzam\r\n                    MegszOrokbefoHatKelt,MegszOrokbefoHatJogeros,CanOrokbeFogiSzama,CanOrokbeFogiKelte,CanOrokbeFogiJoge,CanOrokbeFogiVege\r\n                    CanOrokbeFogiHosszabb,MPMegszHatszam,MPMegszKelte,MPMegszJogero";
                // Six-argument form with "ID" and "Nevelésbe vétel".
                transportData(con, keyTable35, "GyHivNevelesbeVettMain", table46bestring, "ID", "Nevelésbe vétel");
            }
            // GyHivNevVetOkok is a two-column table, and both of its columns are translated.
            DataTable keyTable36 = adatok.getkeyTable("GyHivNevVetOkok");
            if (keyTable36 != null && keyTable36.Rows.Count > 0)
            {
                foreach (DataRow sor36 in keyTable36.Rows)
                {
                    // No RogzitoID is stamped for this table.
                    RegiSor ite36 = new RegiSor(sor36);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FNevVetID maps through GyHivNevelesbeVettMain entries.
                        if (k.TableName.Equals("GyHivNevelesbeVettMain") && k.OldID.Equals(ite36["FNevVetID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite36["FNevVetID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevVetID kérelem hiba!");
                            }
                        }
                        // OkaID uses the same GyHivNevelesVetOka entries as NevelesVetOka above.
                        if (k.TableName.Equals("GyHivNevelesVetOka") && k.OldID.Equals(ite36["OkaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite36["OkaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("OkaID hiba!");
                            }
                        }
                    }
                }
                // Both names are rewritten columns.
                string table47bestring = "FNevVetID,OkaID";
                // Four-argument form.
                transportData(con, keyTable36, "GyHivNevVetOkok", table47bestring);
            }
            // GyHivSzuloiKapcsolatt is transported before GyHivKapcstBirsagok, whose FKID looks up
            // entries of this name.
            DataTable keyTable37 = adatok.getkeyTable("GyHivSzuloiKapcsolatt");
            if (keyTable37 != null && keyTable37.Rows.Count > 0)
            {
                foreach (DataRow sor37 in keyTable37.Rows)
                {
                    RegiSor ite37 = new RegiSor(sor37);
                    // RogzitoID is stamped.
                    ite37["RogzitoID"] = inserted_user;
                    // SzeUgyfel asszociálása
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite37["UgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["UgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        if (k.TableName.Equals("GyHivKerelemMain") && k.OldID.Equals(ite37["KerelemID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["KerelemID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Gyámhivatali kérelem hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite37["Kepviselo1ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["Kepviselo1ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo1ID hiba!");
                            }
                        }
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite37["Kepviselo2ID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["Kepviselo2ID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Kepviselo2ID hiba!");
                            }
                        }
                        // KapcstJogosultID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite37["KapcstJogosultID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["KapcstJogosultID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("KapcstJogosultID hiba!");
                            }
                        }
                        // PanaszTevo maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite37["PanaszTevo"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["PanaszTevo"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("PanaszTevo hiba!");
                            }
                        }
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite37["HatGyHivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["HatGyHivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HatGyHivatalID hiba!");
                            }
                        }

                        if (k.TableName.Equals("Dolgozo") && k.OldID.Equals(ite37["UgyintID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite37["UgyintID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyintéző hiba!");
                            }
                        }
                    }
                }
                // The list includes KapcstJogosultID, PanaszTevo and the common columns.
                string table49bestring = "UgyfelID,RogzitoID,Datum,EljarasAllapot,Meginditva,Ugyiratszam,HatGyHivatalID,HatSzam,HatKelte,HatJogero,KerelemID\r\n                    MegszHat,MegszKelte,MegszEredmeny,LezarasDatum,Feljegyzesek,HatTipus,HatTartalma,KovFelulVizs,GyermekHelye,KapcstJogosult,KapcstJogEgyeb\r\n                    KapcstSzab,Intezkedes,UjraSzabalyozas,PanaszTevo,PanaszKelte,PanaszOka,PanaszIsmetlSzama,Intezkedes2,IntEgyeb,KapcstJogosultID,Kepviselo1ID\r\n                    Kepviselo1Titulus,Kepviselo2ID,Kepviselo2Titulus,Szakellatas,Felugyelt,GondHelyenSzab,IgazoltKoltsegek,GyJoletKozr,GyJKapcsUgyeletKozr\r\n                    UgyintID,BirUgyszam,BirKelte,BirJogero,KozvEKozvetitok,KozvEDijKotEredmenytelen,KozvEKoltsegMentesitett,KozvETipus,KozvEljaras\r\n                    KozvEElrendeles,KozvEKozvID";
                // Six-argument form with "ID" and "Kapcsolattartás".
                transportData(con, keyTable37, "GyHivSzuloiKapcsolatt", table49bestring, "ID", "Kapcsolattartás");
            }
            // GyHivKapcstBirsagok has only its link column FKID translated.
            DataTable keyTable38 = adatok.getkeyTable("GyHivKapcstBirsagok");
            if (keyTable38 != null && keyTable38.Rows.Count > 0)
            {
                foreach (DataRow sor38 in keyTable38.Rows)
                {
                    RegiSor ite38 = new RegiSor(sor38);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID maps through GyHivSzuloiKapcsolatt entries.
                        if (k.TableName.Equals("GyHivSzuloiKapcsolatt") && k.OldID.Equals(ite38["FKID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite38["FKID"] = k.Value;
                            }
                            else
                            {
                                // The throw stops the method, and no later table is processed.
                                throw new Exception("FKID hiba!");
                            }
                        }
                    }
                }
                // Five names; FKID is the only reference.
                string table50bestring = "Kiszabott,Befizetett,Vegrehajtott,Datum,FKID";
                // Four-argument form.
                transportData(con, keyTable38, "GyHivKapcstBirsagok", table50bestring);
            }
            // GyHivGondnoksagGondnKirend rows link to GyHivGondnoksagMain and to a client.
            DataTable keyTable39 = adatok.getkeyTable("GyHivGondnoksagGondnKirend");
            if (keyTable39 != null && keyTable39.Rows.Count > 0)
            {
                foreach (DataRow sor39 in keyTable39.Rows)
                {
                    RegiSor ite39 = new RegiSor(sor39);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // GKirFKID maps through GyHivGondnoksagMain entries.
                        if (k.TableName.Equals("GyHivGondnoksagMain") && k.OldID.Equals(ite39["GKirFKID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite39["GKirFKID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("GKirFKID hiba!");
                            }
                        }
                        // GKirGondnokID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite39["GKirGondnokID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite39["GKirGondnokID"] = k.Value;
                            }
                            else
                            {
                                // The message is the generic "Ügyfél hiba!".
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                    }
                }
                // The list includes both rewritten columns.
                string table52bestring = "GKirFKID,GKirGondnokID,GKirHatSzam,GKirHatKelte,GKirHatJogeros,GKirGondTipus,GKirGondHtartMinoseg";
                // Four-argument form.
                transportData(con, keyTable39, "GyHivGondnoksagGondnKirend", table52bestring);
            }
            // GyHivIdeiglHatElhMegv links to GyHivIdeiglHatElhMain.
            DataTable keyTable40 = adatok.getkeyTable("GyHivIdeiglHatElhMegv");
            if (keyTable40 != null && keyTable40.Rows.Count > 0)
            {
                foreach (DataRow sor40 in keyTable40.Rows)
                {
                    RegiSor ite40 = new RegiSor(sor40);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // IdeiglHatElhID maps through GyHivIdeiglHatElhMain entries.
                        if (k.TableName.Equals("GyHivIdeiglHatElhMain") && k.OldID.Equals(ite40["IdeiglHatElhID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite40["IdeiglHatElhID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("IdeiglHatElhID hiba!");
                            }
                        }
                        // MUgyfelID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite40["MUgyfelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite40["MUgyfelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                        // MJogiszID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite40["MJogiszID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite40["MJogiszID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("MJogiszID hiba!");
                            }
                        }
                    }
                }
                // The list includes all three rewritten columns.
                string table53bestring = "IdeiglHatElhID,MHatTipus,MHatKelt,MHatSzama,MIntezkedes,MElhelyezes,MUgyfelID,MJogiszID,MElhMegvalt_Indoka,MHatJogero,HatEredmeny";
                // Four-argument form.
                transportData(con, keyTable40, "GyHivIdeiglHatElhMegv", table53bestring);
            }
            // GyHivUtoGondAnyusDijfizus has only FKID2 translated.
            DataTable keyTable41 = adatok.getkeyTable("GyHivUtoGondAnyusDijfizus");
            if (keyTable41 != null && keyTable41.Rows.Count > 0)
            {
                foreach (DataRow sor41 in keyTable41.Rows)
                {
                    RegiSor ite41 = new RegiSor(sor41);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID2 maps through GyHivUtogondozoiMain entries.
                        if (k.TableName.Equals("GyHivUtogondozoiMain") && k.OldID.Equals(ite41["FKID2"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite41["FKID2"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FKID2 hiba!");
                            }
                        }
                    }
                }
                // Five names; FKID2 is the reference.
                string table54bestring = "AnyaOsszeg,AnyaHatSzam,AnyaHatKelte,AnyaHatJogeros,FKID2";
                // Four-argument form.
                transportData(con, keyTable41, "GyHivUtoGondAnyusDijfizus", table54bestring);
            }
            // GyHivUtoGondApusDijfizus has only FKID1 translated.
            DataTable keyTable42 = adatok.getkeyTable("GyHivUtoGondApusDijfizus");
            if (keyTable42 != null && keyTable42.Rows.Count > 0)
            {
                foreach (DataRow sor42 in keyTable42.Rows)
                {
                    RegiSor ite42 = new RegiSor(sor42);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID1 maps through GyHivUtogondozoiMain.
                        if (k.TableName.Equals("GyHivUtogondozoiMain") && k.OldID.Equals(ite42["FKID1"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite42["FKID1"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FKID1 hiba!");
                            }
                        }
                    }
                }
                // Five names; FKID1 is the reference.
                string table55bestring = "ApaOsszeg,ApaHatSzam,ApaHatKelte,ApaHatJogeros,FKID1";
                // Four-argument form.
                transportData(con, keyTable42, "GyHivUtoGondApusDijfizus", table55bestring);
            }
            // GyHivJognyilCselkepKorlaGondnJavasolt is a two-column table.
            DataTable keyTable43 = adatok.getkeyTable("GyHivJognyilCselkepKorlaGondnJavasolt");
            if (keyTable43 != null && keyTable43.Rows.Count > 0)
            {
                foreach (DataRow sor43 in keyTable43.Rows)
                {
                    RegiSor ite43 = new RegiSor(sor43);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID maps through GyHivJognyilCselkepKorlaMain.
                        if (k.TableName.Equals("GyHivJognyilCselkepKorlaMain") && k.OldID.Equals(ite43["FKID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite43["FKID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FKID hiba!");
                            }
                        }
                        // GondJavGondnokID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite43["GondJavGondnokID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite43["GondJavGondnokID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Ügyfél hiba!");
                            }
                        }
                    }
                }
                // Both names are rewritten columns.
                string table56bestring = "GondJavGondnokID,FKID";
                // Four-argument form.
                transportData(con, keyTable43, "GyHivJognyilCselkepKorlaGondnJavasolt", table56bestring);
            }
            // GyHivVedelembeVetelOkok is a two-column table.
            DataTable keyTable44 = adatok.getkeyTable("GyHivVedelembeVetelOkok");
            if (keyTable44 != null && keyTable44.Rows.Count > 0)
            {
                foreach (DataRow sor44 in keyTable44.Rows)
                {
                    RegiSor ite44 = new RegiSor(sor44);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FVedVetID maps through GyHivVedelembeVetelMain.
                        if (k.TableName.Equals("GyHivVedelembeVetelMain") && k.OldID.Equals(ite44["FVedVetID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite44["FVedVetID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FVedVetID kérelem hiba!");
                            }
                        }
                        // FOkaID maps through GyHivKodVedelembeVetelOka.
                        if (k.TableName.Equals("GyHivKodVedelembeVetelOka") && k.OldID.Equals(ite44["FOkaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite44["FOkaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FOkaID hiba!");
                            }
                        }
                    }
                }
                // Both names are rewritten columns.
                string table57bestring = "FVedVetID,FOkaID";
                // Four-argument form.
                transportData(con, keyTable44, "GyHivVedelembeVetelOkok", table57bestring);
            }
            // GyHivVedVetElrendeltIntezkedesek is a two-column table.
            DataTable keyTable45 = adatok.getkeyTable("GyHivVedVetElrendeltIntezkedesek");
            if (keyTable45 != null && keyTable45.Rows.Count > 0)
            {
                foreach (DataRow sor45 in keyTable45.Rows)
                {
                    RegiSor ite45 = new RegiSor(sor45);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FVedVetID maps through GyHivVedelembeVetelMain.
                        if (k.TableName.Equals("GyHivVedelembeVetelMain") && k.OldID.Equals(ite45["FVedVetID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite45["FVedVetID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FVedVetID kérelem hiba!");
                            }
                        }
                        // FElrIntID maps through GyHivKodVedVetElrendeltInt.
                        if (k.TableName.Equals("GyHivKodVedVetElrendeltInt") && k.OldID.Equals(ite45["FElrIntID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite45["FElrIntID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FElrIntID hiba!");
                            }
                        }
                    }
                }
                // Both names are rewritten columns.
                string table58bestring = "FVedVetID,FElrIntID";
                // Four-argument form.
                transportData(con, keyTable45, "GyHivVedVetElrendeltIntezkedesek", table58bestring);
            }
            // GyHivCsaladiPotlekSzunet has only FKID translated.
            DataTable keyTable46 = adatok.getkeyTable("GyHivCsaladiPotlekSzunet");
            if (keyTable46 != null && keyTable46.Rows.Count > 0)
            {
                foreach (DataRow sor46 in keyTable46.Rows)
                {
                    RegiSor ite46 = new RegiSor(sor46);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID maps through GyHivCsaladiPotTermMain.
                        if (k.TableName.Equals("GyHivCsaladiPotTermMain") && k.OldID.Equals(ite46["FKID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite46["FKID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FKID hiba!");
                            }
                        }
                    }
                }
                // The list includes FKID and the date columns.
                string table59bestring = "FKID,TolKelte,IgKelte,TolSzama,TolJogero,IgSzama,IgJogero";
                // Four-argument form.
                transportData(con, keyTable46, "GyHivCsaladiPotlekSzunet", table59bestring);
            }
            // GyHivCsaladiPotlekSzamadas has three mapped columns.
            DataTable keyTable47 = adatok.getkeyTable("GyHivCsaladiPotlekSzamadas");
            if (keyTable47 != null && keyTable47.Rows.Count > 0)
            {
                foreach (DataRow sor47 in keyTable47.Rows)
                {
                    RegiSor ite47 = new RegiSor(sor47);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID2 maps through GyHivCsaladiPotTermMain.
                        if (k.TableName.Equals("GyHivCsaladiPotTermMain") && k.OldID.Equals(ite47["FKID2"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite47["FKID2"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FKID2 hiba!");
                            }
                        }
                        // SzamaFormaID maps through GyHivKodCsalPotlekForma.
                        if (k.TableName.Equals("GyHivKodCsalPotlekForma") && k.OldID.Equals(ite47["SzamaFormaID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite47["SzamaFormaID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("SzamaFormaID hiba!");
                            }
                        }
                        // SzamaEsetiGID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite47["SzamaEsetiGID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite47["SzamaEsetiGID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("SzamaEsetiGID hiba!");
                            }
                        }
                    }
                }
                // The list includes all three rewritten columns.
                string table60bestring = "SzamaErteke,SzamaForma,SzamaEsetiGID,SzamaEsetiGElszKelte,FKID2,SzamaFormaID,SzamaKiadas,Kulonbozet";
                // Four-argument form.
                transportData(con, keyTable47, "GyHivCsaladiPotlekSzamadas", table60bestring);
            }
            // GyHivCsaladiPotlekPenzfelhTerv has two mapped columns.
            DataTable keyTable48 = adatok.getkeyTable("GyHivCsaladiPotlekPenzfelhTerv");
            if (keyTable48 != null && keyTable48.Rows.Count > 0)
            {
                foreach (DataRow sor48 in keyTable48.Rows)
                {
                    RegiSor ite48 = new RegiSor(sor48);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FKID3 maps through GyHivCsaladiPotTermMain.
                        if (k.TableName.Equals("GyHivCsaladiPotTermMain") && k.OldID.Equals(ite48["FKID3"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite48["FKID3"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FKID3 hiba!");
                            }
                        }
                        // Forma maps through GyHivKodCsalPotlekForma.
                        if (k.TableName.Equals("GyHivKodCsalPotlekForma") && k.OldID.Equals(ite48["Forma"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite48["Forma"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("Forma hiba!");
                            }
                        }
                    }
                }
                // Three names, two of them rewritten.
                string table61bestring = "FKID3,Forma,Ertek";
                // Four-argument form.
                transportData(con, keyTable48, "GyHivCsaladiPotlekPenzfelhTerv", table61bestring);
            }
            // GyHivNevVetGondDijak has only FNevVetID2 translated.
            DataTable keyTable49 = adatok.getkeyTable("GyHivNevVetGondDijak");
            if (keyTable49 != null && keyTable49.Rows.Count > 0)
            {
                foreach (DataRow sor49 in keyTable49.Rows)
                {
                    RegiSor ite49 = new RegiSor(sor49);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FNevVetID2 maps through GyHivNevelesbeVettMain.
                        if (k.TableName.Equals("GyHivNevelesbeVettMain") && k.OldID.Equals(ite49["FNevVetID2"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite49["FNevVetID2"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevVetID2 kérelem hiba!");
                            }
                        }
                    }
                }
                // The list includes FNevVetID2.
                string table62bestring = "FNevVetID2,FDijfAnyaOsszeg,FDijfAnyaKezd,FDijfAnyaVeg,HatSzama,HatKelte,HatJogero";
                // Four-argument form.
                transportData(con, keyTable49, "GyHivNevVetGondDijak", table62bestring);
            }
            // GyHivNevVetGondDijakApa has only FNevVetID3 translated.
            DataTable keyTable50 = adatok.getkeyTable("GyHivNevVetGondDijakApa");
            if (keyTable50 != null && keyTable50.Rows.Count > 0)
            {
                foreach (DataRow sor50 in keyTable50.Rows)
                {
                    RegiSor ite50 = new RegiSor(sor50);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FNevVetID3 maps through GyHivNevelesbeVettMain.
                        if (k.TableName.Equals("GyHivNevelesbeVettMain") && k.OldID.Equals(ite50["FNevVetID3"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite50["FNevVetID3"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevVetID3 kérelem hiba!");
                            }
                        }
                    }
                }
                // The list includes FNevVetID3.
                string table63bestring = "FNevVetID3,FDijfApaOsszeg,FDijfApaKezd,FDijfApaVeg,ApaHatSzama,ApaHatKelte,ApaHatJogero";
                // Four-argument form.
                transportData(con, keyTable50, "GyHivNevVetGondDijakApa", table63bestring);
            }
            // GyHivNevVetGondDijakEgyeb has three mapped columns.
            DataTable keyTable51 = adatok.getkeyTable("GyHivNevVetGondDijakEgyeb");
            if (keyTable51 != null && keyTable51.Rows.Count > 0)
            {
                foreach (DataRow sor51 in keyTable51.Rows)
                {
                    RegiSor ite51 = new RegiSor(sor51);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FNevVetID4 maps through GyHivNevelesbeVettMain.
                        if (k.TableName.Equals("GyHivNevelesbeVettMain") && k.OldID.Equals(ite51["FNevVetID4"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite51["FNevVetID4"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevVetID4 kérelem hiba!");
                            }
                        }
                        // FRokoniAg maps through SzeRokoniAg entries.
                        if (k.TableName.Equals("SzeRokoniAg") && k.OldID.Equals(ite51["FRokoniAg"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite51["FRokoniAg"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FRokoniAg kérelem hiba!");
                            }
                        }
                        // FHozzatartID maps through SzeUgyfel.
                        if (k.TableName.Equals("SzeUgyfel") && k.OldID.Equals(ite51["FHozzatartID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite51["FHozzatartID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FHozzatartID kérelem hiba!");
                            }
                        }
                    }
                }
                // The list includes all three rewritten columns.
                string table64bestring = "FNevVetID4,FDijfEgyebOsszeg,FDijfEgyebKezd,FDijfEgyebVeg,FRokoniAg,FHozzatartID,EgyebHatSzama,EgyebHatKelte\r\n                    EgyebHatJogero";
                // Four-argument form.
                transportData(con, keyTable51, "GyHivNevVetGondDijakEgyeb", table64bestring);
            }
            // GyHivNevVetSzamadas has two mapped columns.
            DataTable keyTable52 = adatok.getkeyTable("GyHivNevVetSzamadas");
            if (keyTable52 != null && keyTable52.Rows.Count > 0)
            {
                foreach (DataRow sor52 in keyTable52.Rows)
                {
                    RegiSor ite52 = new RegiSor(sor52);
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // FNevelesVetID maps through GyHivNevelesbeVettMain.
                        if (k.TableName.Equals("GyHivNevelesbeVettMain") && k.OldID.Equals(ite52["FNevelesVetID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite52["FNevelesVetID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevelesVetID kérelem hiba!");
                            }
                        }
                        // FSzamHivatal maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite52["FSzamHivatal"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite52["FSzamHivatal"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FSzamHivatal kérelem hiba!");
                            }
                        }

                    }
                }
                // The list includes both rewritten columns.
                string table65bestring = "FNevelesVetID,FSzamModja,FSzamHatIdo,FSzamHivatal,FSzamHatSzama,FSzamHatKelt,FSzamHatEredm";
                // Four-argument form.
                transportData(con, keyTable52, "GyHivNevVetSzamadas", table65bestring);
            }
            // GyHivFelulv comes last, because nine of its ten lookups reference tables transported
            // earlier in this method.
            DataTable keyTable53 = adatok.getkeyTable("GyHivFelulv");
            if (keyTable53 != null && keyTable53.Rows.Count > 0)
            {
                foreach (DataRow sor53 in keyTable53.Rows)
                {
                    RegiSor ite53 = new RegiSor(sor53);
                    // No RogzitoID is stamped for this table.
                    foreach (Atkoltoztetes.KeyAndTableName k in adatok.KeyAndTableNames)
                    {
                        // HivatalID maps through JogiSzemely.
                        if (k.TableName.Equals("JogiSzemely") && k.OldID.Equals(ite53["HivatalID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["HivatalID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("HivatalID hiba!");
                            }
                        }
                        // FNevelesbeVettID maps through GyHivNevelesbeVettMain.
                        if (k.TableName.Equals("GyHivNevelesbeVettMain") && k.OldID.Equals(ite53["FNevelesbeVettID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FNevelesbeVettID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevelesbeVettID kérelem hiba!");
                            }
                        }
                        // FCsalPotTermID maps through GyHivCsaladiPotTermMain.
                        if (k.TableName.Equals("GyHivCsaladiPotTermMain") && k.OldID.Equals(ite53["FCsalPotTermID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FCsalPotTermID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FCsalPotTermID hiba!");
                            }
                        }
                        // FVedelembeVetelID maps through GyHivVedelembeVetelMain.
                        if (k.TableName.Equals("GyHivVedelembeVetelMain") && k.OldID.Equals(ite53["FVedelembeVetelID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FVedelembeVetelID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FVedelembeVetelID kérelem hiba!");
                            }
                        }
                        // FGondnoksID maps through GyHivGondnoksagMain.
                        if (k.TableName.Equals("GyHivGondnoksagMain") && k.OldID.Equals(ite53["FGondnoksID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FGondnoksID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FGondnoksID hiba!");
                            }
                        }
                        // FCsalFogID maps through GyHivCsalFogMain.
                        if (k.TableName.Equals("GyHivCsalFogMain") && k.OldID.Equals(ite53["FCsalFogID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FCsalFogID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FCsalFogID hiba!");
                            }
                        }
                        // FGyamGondAlattID maps through GyHivGyamGondAlattMain.
                        if (k.TableName.Equals("GyHivGyamGondAlattMain") && k.OldID.Equals(ite53["FGyamGondAlattID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FGyamGondAlattID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FGyamGondAlattID hiba!");
                            }
                        }
                        // FIskolaztatID maps through GyHivIskolaztatasiSzunetMain.
                        if (k.TableName.Equals("GyHivIskolaztatasiSzunetMain") && k.OldID.Equals(ite53["FIskolaztatID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FIskolaztatID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FIskolaztatID kérelem hiba!");
                            }
                        }
                        // FNevFelugyeletID maps through GyHivNevFelugyeletMain.
                        if (k.TableName.Equals("GyHivNevFelugyeletMain") && k.OldID.Equals(ite53["FNevFelugyeletID"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FNevFelugyeletID"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FNevFelugyeletID hiba!");
                            }
                        }
                        // FOrokbefogadasElott uses the lowercase-h name GyhivOrokbefogadasElott.
                        if (k.TableName.Equals("GyhivOrokbefogadasElott") && k.OldID.Equals(ite53["FOrokbefogadasElott"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(k.Value))
                            {
                                ite53["FOrokbefogadasElott"] = k.Value;
                            }
                            else
                            {
                                throw new Exception("FOrokbefogadasElott hiba!");
                            }
                        }
                    }
                }
                // The list includes all ten rewritten columns.
                string table66bestring = "FelulvHatSzam,FelulvKelte,FelulvEredmeny,FVedelembeVetelID,FelulvHatTipus,FNevelesbeVettID,FGyamGondAlattID\r\n                    FNevFelugyeletID,FCsalFogID,FCsalPotTermID,FelulvJogero,FIskolaztatID,FIskolaztSzunetEredmenyStat,FVegzoSzerv\r\n                    FelulvEredmeny2,FelulvIdeighatDontes,FIdeiglHatFenntKezdete,FIdeiglHatFenntVege,FIdeiglHatFenntOka,FGondnoksID,FOrokbefogadasElott\r\n                    HivatalID,FelulvBirDontesTart";
                // Four-argument form; this is the last transportData call of the method.
                transportData(con, keyTable53, "GyHivFelulv", table66bestring);
            }
        }
    }
}
