/*
 * Page-side helpers for carrying records from one database into another. transportData copies rows
 * into the target and records each old key against its new identity. findAndStoreKey resolves
 * code-table keys in the target and leaves any unmatched key with a null value. Unmatched keys are
 * listed in two grids by refreshInsertedData and refreshBeChanged; the user's picks go back
 * through setkeyValue, and the remaining insert-only keys are created by insertCodeTabale.
 * repairdatbase gives both databases the same columns, and deleteDatas removes the care and
 * request records held in adatok. Each grid handler changes the shared adatok, stores it in the
 * page-local store under the module ID so the next postback sees the change, and then rebinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.UserControls;
using System.Runtime.Serialization.Json;
using ServerVariables = kozszolgalati.Classes.ServerVariables;
using static kozszolgalati.pages.Common.Atkoltoztetes.Datas;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Collects the FelvetelID values of adatok.Ellatas and the FieldID values of
        /// adatok.Kerelem into comma lists. It then runs one batch on the default connection that
        /// resets payment flags and removes repayment rows, care records and requests. Nothing is
        /// executed when both tables are null or empty.
        /// </summary>
        private void deleteDatas()
        {
            var tabella_Ellatas = adatok.Ellatas;
            var tabella_Kerelem = adatok.Kerelem;
            string _FelvetelID = "";
            string _KerelemID = "";
            string _NewprID = "";

            if (tabella_Ellatas != null && tabella_Ellatas.Rows.Count > 0)
            {
                foreach (DataRow row in tabella_Ellatas.Rows)
                {
                    // Each ID gets a leading comma, and the first one is cut off with Substring(1)
                    // below; rows with IDs 5 and 9 give ",5,9", which becomes "5,9".
                    _FelvetelID += string.Format(",{0}",
                        row["FelvetelID"].ToString());
                }
            }

            if (tabella_Kerelem != null && tabella_Kerelem.Rows.Count > 0)
            {
                foreach (DataRow row in tabella_Kerelem.Rows)
                {
                    // Request rows contribute their FieldID column, which is matched against the
                    // KerelemID of ellkerelem.
                    _KerelemID += string.Format(",{0}",
                        row["FieldID"].ToString());
                }
            }
            string ujsql = "";



            if (_FelvetelID.Length > 0)
            {
                // Order matters here. The PugyPenzugy reset and the ell_visszafizetve delete both
                // find their rows through subqueries on ellfelvetel and ell_visszafizetendo, so
                // they have to run before those tables are cleared, or they would match nothing.
                ujsql += string.Format(@"
                    UPDATE PugyPenzugy SET Fizetve='N',UtalasDatum=NULL WHERE FelvetelID IN (SELECT FelvetelID FROM ellfelvetel WHERE FelvetelID IN ({0}));
                    DELETE ell_visszafizetve WHERE VisszafizetendoID in (SELECT VisszafizetendoID FROM ell_visszafizetendo WHERE pugyid in ( SELECT PugyID FROM PugyPenzugy WHERE FelvetelID IN (SELECT FelvetelID FROM ellfelvetel WHERE FelvetelID IN ({0}))));
                    DELETE ell_visszafizetendo WHERE FelvetelID in ({0});
                    DELETE ellfelvetel WHERE FelvetelID IN ({0});"
                    , _FelvetelID.Substring(1));
            }
            if (_KerelemID.Length > 0)
            {
                ujsql += string.Format(
                  "DELETE ellkerelem WHERE KerelemID IN ({0});", _KerelemID.Substring(1));
            }




            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State == System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                if (ujsql.Length > 0)
                {
                    Fuggvenyek.DBFuncs.execSqlcon(con,
                   ujsql, null, System.Data.CommandType.Text, WinIKSZ.TextAdminStatic(this.Page), 0);
                }


            }
        }
        private void ImageButtonExport_Click(object sender, ImageClickEventArgs e)
        {
        }

        private void ImageButtonImport_Click(object sender, ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// Creates, through con, each code value still marked for insertion (Value null, OnlyInsert
        /// true) and stores the new identity in the item's Value. Because the entries are shared
        /// references, the copied list still updates the entries in adatok. An item that has
        /// received a Value is not picked up again by a later call or by refreshInsertedData.
        /// </summary>
        private void insertCodeTabale(SqlConnection con)
        {
            string cursor_tablename = "";
            string cursor_sqlcommand = "";
            try
            {

                if (adatok.KeyAndTableNames != null)
                {
                    var adatlist = (new List<KeyAndTableName>(
                   adatok.KeyAndTableNames.AsEnumerable().Where(item =>
                   (item.Value == null && item.OnlyInsert == true))
                   )
                   );

                    if (adatlist != null && adatlist.AsEnumerable().Count() > 0)
                    {
                        foreach (var item in adatlist.ToList())
                        {
                            // AnotherFieldName and AnotherFieldValue are appended verbatim after
                            // the first column and value, and a null formats as empty, so they
                            // need their own leading commas. With FieldName Nev, ItemKey a'b and
                            // both extras null, the command is INSERT INTO T (Nev) VALUES
                            // ('a''b').
                            cursor_sqlcommand = string.Format("INSERT INTO {0} ({1}{3}) VALUES ('{2}'{4});SELECT @@identity",
                                new object[] { item.TableName, item.FieldName, (item.ItemKey ?? "").Replace("'", "''"), item.AnotherFieldName, item.AnotherFieldValue });

                            // Kept outside the statement so the catch block can name the table
                            // that failed.
                            cursor_tablename = item.TableNameHun;

                            // @@identity comes back as a numeric value, so it is read as decimal;
                            // its text form becomes the new key.
                            decimal value = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(con, cursor_sqlcommand, null, "COLUMN1");

                            item.Value = value.ToString();
                        }
                    }
                }


            }


            catch (Exception e)
            {



                SetLabelException(e, string.Format("A(z) {0} átvitele sikertelen", cursor_tablename));

                // The failing SQL is shown only to admins; others see the table name alone. The
                // new exception propagates, so items after the failing one keep a null Value.
                string message = MyMasterPage.IsAdmin ? (e.Message + "\r\n" + cursor_sqlcommand) : "";

                throw new Exception(string.Format("A(z) {0} átvitele sikertelen \r\n{1}", cursor_tablename, message)); ;
            }


        }

        /// <summary>
        /// Reads back each row of GridViewBeChanged as bound by refreshBeChanged. It passes the
        /// table name, the old value and the replacement chosen in DropDownListWhereOF to
        /// adatok.setkeyValue.
        /// </summary>
        private void setkeyValue()
        {
            foreach (GridViewRow row in GridViewBeChanged.Rows)
            {
                TextBox TextBoxTableName = (TextBox)row.FindControl("TextBoxTableName");
                TextBox TextBoxOldValue = (TextBox)row.FindControl("TextBoxOldValue");
                DropDownList DropDownListWhereOF = (DropDownList)row.FindControl("DropDownListWhereOF");


                // A row with no table, no old value or no choice is skipped, and its key stays
                // unresolved.
                if (TextBoxTableName.Text.Length == 0 ||
                    TextBoxOldValue.Text.Length == 0 ||
                    DropDownListWhereOF.SelectedValue.Length == 0)
                {
                    continue;
                }

                adatok.setkeyValue(TextBoxTableName.Text, TextBoxOldValue.Text,
                    DropDownListWhereOF.SelectedValue);
            }

        }

        /// <summary>
        /// With no con, a connection is opened on the default connection string and disposed once
        /// the schema statements have run. A con that is passed in is used as is and left open for
        /// the caller.
        /// </summary>
        private void repairdatbase(SqlConnection con, SqlConnection con2)
        {
            if (con == null)
            {
                using (con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }


                    repairdatbase2(con, con2);
                }

            }
            else
            {
                repairdatbase2(con, con2);
            }
        }

        /// <summary>
        /// Applies a fixed list of schema additions to both databases. Each column addition is
        /// guarded by dbo.fieldExists, so running it again on a database that already has the
        /// column does nothing.
        /// </summary>
        private void repairdatbase2(SqlConnection con, SqlConnection con2)
        {

            repairdatbase(@"IF (dbo.fieldExists('SzeSzakkepzettseg','Ours') = 0) ALTER TABLE [dbo].[SzeSzakkepzettseg] ADD [Ours] bit DEFAULT 0 NOT NULL;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('SzeUgyfel','KepzeltAnyaApa') = 0) ALTER TABLE [dbo].[SzeUgyfel] ADD [KepzeltAnyaApa] bit DEFAULT 0 NOT NULL;", con, con2);

            repairdatbase(@"IF (dbo.fieldExists('EllKerelem','Meginditva') = 0) ALTER TABLE [dbo].[EllKerelem] ADD [Meginditva] varchar(1) COLLATE Hungarian_CI_AS NULL;", con, con2);

            repairdatbase(@"IF (dbo.fieldExists('EllKerelem','EgyfojovPenznemID') = 0) ALTER TABLE [dbo].[EllKerelem] ADD [EgyfojovPenznemID] int NULL;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('EllKerelem','KiegeszitesPenznemID') = 0) ALTER TABLE [dbo].[EllKerelem] ADD [KiegeszitesPenznemID] int NULL;", con, con2);

            repairdatbase(@"IF (dbo.fieldExists('EllFelvetel','Apolt_ID') = 0) ALTER TABLE [dbo].[EllFelvetel] ADD [Apolt_ID] int NULL;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('EllFelvetel','EgyFoJovEgyuttlakok') = 0) ALTER TABLE [dbo].[EllFelvetel] ADD [EgyFoJovEgyuttlakok] int NULL;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('EllFelvetel','Jelzalog') = 0) ALTER TABLE [dbo].[EllFelvetel] ADD [Jelzalog] bit NULL;", con, con2);

            repairdatbase(@"IF (dbo.fieldExists('SzeSzakkepzettseg','FEORszam') = 0) ALTER TABLE [dbo].[SzeSzakkepzettseg] ADD [FEORszam] varchar(4) COLLATE Hungarian_CI_AS NULL;", con, con2);

            repairdatbase(@"IF (dbo.fieldExists('PTREllatas','ModulID') = 0) ALTER TABLE [dbo].[PTREllatas] ADD [ModulID] int NULL;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('EllEloiras','EgyeniGyogyKeret') = 0) ALTER TABLE [dbo].[EllEloiras] ADD [EgyeniGyogyKeret] money NULL;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('EllEloiras','EsetiGyogyKeret') = 0) ALTER TABLE [dbo].[EllEloiras] ADD [EsetiGyogyKeret] money NULL;", con, con2);
            // This statement is guarded by the presence of the GyHivFelulv table, not by the
            // column's current type, so it runs on every call where that table exists.
            repairdatbase(@"IF ((dbo.tableExists('GyHivFelulv'))=1) ALTER TABLE [dbo].[PTREllatas] ALTER COLUMN [JogeroreEmelkedes] datetime;", con, con2);
            repairdatbase(@"IF (dbo.fieldExists('SzeCsaladTag','SzulokKapcsolata') = 0) ALTER TABLE [dbo].[SzeCsaladTag] ADD [SzulokKapcsolata] int NULL;", con, con2);








        }

        /// <summary>
        /// Runs the same statement on con and then on con2, keeping the two schemas aligned column
        /// for column; con2 is passed through as given.
        /// </summary>
        private void repairdatbase(string sql, SqlConnection con, SqlConnection con2)
        {
            DBFuncs.execSqlcon(con, sql, null, System.Data.CommandType.Text, WinIKSZ.TextAdminStatic(this.Page), 0);
            DBFuncs.execSqlcon(con2, sql, null, System.Data.CommandType.Text, WinIKSZ.TextAdminStatic(this.Page), 0);

        }


        private void ImageButtonTransfer_CANCEL_Click(object sender, ImageClickEventArgs e)
        {
            // Closes the database-change popup and does nothing else.
            ModalPopupExtenderChangeNewDatabase.Hide();
        }

        private void ButtonPersonPlus_Click(object sender, ImageClickEventArgs e)
        {
            // Index 0 is moved to 1 so that a transport type is selected before the dependent
            // panels are recalculated. Among these handlers, only this one shows the transfer
            // button.
            if (InputDropDownTrasportType.SelectedIndex == 0)
            {
                InputDropDownTrasportType.SelectedIndex = 1;
            }

            DropDownTrasportChanged();

            setImageTransferVisible(true);

        }

        private void BrowseButtonAddressPlus_Click(object sender, ImageClickEventArgs e)
        {
            // Loads the postal codes of the chosen settlement; with no settlement ID the list is
            // left as it was.
            if (InputPairsButtonTelepulesNev.TextId.Length > 0)
            {
                InputPairsSimpleIrSzam.GetPairs.loadData(InputPairsButtonTelepulesNev.TextId);
            }
        }

        /// <summary>
        /// Moves the selected row between the family grids through adatok. It persists adatok in
        /// the page-local store under the current module ID before rebinding, so the next postback
        /// loads the changed state. The transfer button is hidden after every such change.
        /// </summary>
        private void GridViewFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            string updatedid = GridViewFamily.SelectedValue.ToString();

            adatok.moveFamily(updatedid);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);


            refresh(adatok.Family, GridViewFamily);
            refresh(adatok.Selected_Family, GridViewSelectedFamily);

            setImageTransferVisible(false);

        }

        private void GridViewSelectedFamily_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Counterpart of the handler above: the selected row is taken back out of the selected
            // family list.
            string updatedid = GridViewSelectedFamily.SelectedValue.ToString();

            adatok.move_undoFamily(updatedid);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);


            refresh(adatok.Family, GridViewFamily);
            refresh(adatok.Selected_Family, GridViewSelectedFamily);


            setImageTransferVisible(false);
        }

        private void GridViewHouseHold_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same change, persist and rebind sequence as the family handlers, applied to the
            // household grids.
            string updatedid = GridViewHouseHold.SelectedValue.ToString();

            adatok.moveHouseHold(updatedid);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);



            refresh(adatok.HouseHold, GridViewHouseHold);
            refresh(adatok.Selected_HouseHold, GridViewSelectedHouseHold);


            setImageTransferVisible(false);

        }

        private void GridViewSelectedHouseHold_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Undo counterpart for the household grids.
            string updatedid = GridViewSelectedHouseHold.SelectedValue.ToString();

            adatok.move_undoHouseHold(updatedid);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);



            refresh(adatok.HouseHold, GridViewHouseHold);
            refresh(adatok.Selected_HouseHold, GridViewSelectedHouseHold);

            setImageTransferVisible(false);
        }

        protected void FamilyToRight_Click(object sender, EventArgs e)
        {
            // FamilyToLeft_Click calls the same method with true; the flag is the only difference
            // between the two handlers.
            adatok.unionFamily(false);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);



            refresh(adatok.Family, GridViewFamily);
            refresh(adatok.Selected_Family, GridViewSelectedFamily);

            setImageTransferVisible(false);
        }

        protected void FamilyToLeft_Click(object sender, EventArgs e)
        {
            adatok.unionFamily(true);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);


            refresh(adatok.Family, GridViewFamily);
            refresh(adatok.Selected_Family, GridViewSelectedFamily);

            setImageTransferVisible(false);
        }

        protected void HouseHoldToRight_Click(object sender, EventArgs e)
        {
            // HouseHoldTo_Click below calls the same method with true.
            adatok.unionHouseHold(false);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);


            refresh(adatok.HouseHold, GridViewHouseHold);
            refresh(adatok.Selected_HouseHold, GridViewSelectedHouseHold);

            setImageTransferVisible(false);
        }

        protected void HouseHoldTo_Click(object sender, EventArgs e)
        {
            adatok.unionHouseHold(true);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), adatok);


            refresh(adatok.HouseHold, GridViewHouseHold);
            refresh(adatok.Selected_HouseHold, GridViewSelectedHouseHold);


            setImageTransferVisible(false);
        }

        private void InputDropDownTrasportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes the dependent panels and hides the transfer button whenever the type
            // changes.
            DropDownTrasportChanged();
            setImageTransferVisible(false);
        }

        private void InputDropDownSimpleJarasok_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The towns list and the in-district panel are shown only when the chosen district's
            // text equals the current registration's organisation name. The out-district panel is
            // shown when another district is chosen, with index 0 counting as no choice. Picking
            // the own district therefore shows the in-panel and hides the out-panel.
            InputDropDownSimpleTowns.Visible = PanelTransferInJaras.Visible =
                (InputDropDownSimpleJarasok.Text.Equals(Reg.getCurrentReg(this.Page).getSzervezetNev()));

            PanelTransferOutJaras.Visible = !PanelTransferInJaras.Visible
                && InputDropDownSimpleJarasok.SelectedIndex > 0;
        }

        /// <summary>
        /// Copies data_table into the target table through generated INSERT statements, one
        /// statement at a time. When table_id is given, it records each row's old ID against the
        /// new identity in adatok. When enable_trigger is true, the target table's triggers are
        /// disabled for the inserts and enabled again afterwards.
        /// </summary>
        private void transportData(SqlConnection target_con, DataTable data_table, string table_name,
            string fields, string table_id = null, string table_name_HUN = null
            , bool enable_trigger = false)
        {
            // Semicolons in notes become '|' because the generated script is split on ';' below,
            // and a semicolon inside a note would cut a statement in two. This changes the
            // caller's DataTable.
            if (data_table.Columns.Contains("Megjegyzes"))
            {
                foreach (DataRow row in data_table.Rows)
                {
                    row["Megjegyzes"] = row["Megjegyzes"].ToString().Replace(';', '|');
                }
            }

            string sqlcommand = TempTables.Dynamic_Insert_Gen_DataTable(data_table, table_name, fields);

            if (enable_trigger)
            {
                string enable_alter = String.Format(@"ALTER TABLE {0} DISABLE TRIGGER ALL;", table_name);

                DBFuncs.execSqlcon(target_con, enable_alter, null, System.Data.CommandType.Text,
                  WinIKSZ.TextAdminStatic(this.Page));
            }

            string[] sqlcommands = sqlcommand.Split(';');

            string error_com = "";
            try
            {


                // The statement index doubles as the row index, so the generator has to emit
                // exactly one statement per row, in row order. Two rows give three pieces; the
                // empty trailing piece fails the length check, and indexes 0 and 1 map to rows 0
                // and 1.
                for (int ite = 0; ite < sqlcommands.Length; ite++)
                {
                    if (sqlcommands[ite].Length > 10)
                    {
                        // Remembered so the catch can show which statement failed.
                        error_com = sqlcommands[ite];

                        decimal value = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(target_con,
                                 sqlcommands[ite] + ";SELECT @@identity", null, "COLUMN1");

                        if (table_id != null)
                        {
                            adatok.addKeyAndTableNames(data_table.Rows[ite][table_id].ToString(), table_name,
                            value.ToString(),
                            table_name_HUN, false, null, data_table.Rows[ite][table_id].ToString()
                            );
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // The first failure stops the loop, and later rows are not copied. The exception
                // is not rethrown, so the trigger step below still runs.
                LabelTransferError.Text += error_com + "</br>";
                SetLabelException(e);
            }

            if (enable_trigger)
            {
                string enable_alter = String.Format(@"ALTER TABLE {0} ENABLE TRIGGER ALL;", table_name);

                DBFuncs.execSqlcon(target_con, enable_alter, null, System.Data.CommandType.Text,
                  WinIKSZ.TextAdminStatic(this.Page));
            }


        }

        /// <summary>
        /// Resolves a source key against a code table of the target and records the result in
        /// adatok. The entry gets the target ID when a match is found; otherwise it gets a null
        /// value, which later shows in the insert or change grids. An empty key is ignored, and a
        /// key already recorded for the same table and showPlus is not looked up again.
        /// </summary>
        private void findAndStoreKey(SqlConnection conTarget, string key,
            string fieldName, string idname, string table, string tableHun,
            string plusWhere, string oldID, string showPlus, string plusColumn, bool onlyvalue,
            string[] anotherFieldNum = null,
            string[] anotherFieldNumValue = null, string[] anotherFieldStr = null, string[] anotherFieldStrValue = null)
        {

            if (key.Length == 0)
            {
                return;
            }


            // A filtered lookup needs showPlus, because the duplicate check below tells apart
            // entries with the same key and table only by showPlus.
            if (plusWhere != null && showPlus == null)
            {
                throw new Exception("Rossz paraméter!");
            }

            if (adatok.KeyAndTableNames != null)
            {
                var adatlist = (new List<KeyAndTableName>(
                   adatok.KeyAndTableNames.Where(item =>
                   item.ItemKey.Equals(key) && item.TableName.Equals(table)
                   && item.ShowPlus == showPlus)
                   )
                   );
                if (adatlist != null && adatlist.AsEnumerable().Count() > 0)
                {
                    return;
                }
            }

            // Cached candidate rows for this table, filled by addKeyTables in the last branch
            // below.
            DataTable osszessor = adatok.getkeyTable(table, plusWhere);

            // With a cached table, the match is an exact string comparison on fieldName and no
            // query reaches the database.
            if (!onlyvalue && osszessor != null && osszessor.Rows.Count > 0)
            {
                var item = from row in osszessor.AsEnumerable()
                           where row[fieldName].ToString().Equals(key)
                           select
                           row[idname].ToString();

                if (item != null && item.Count() > 0)
                {
                    
                    adatok.addKeyAndTableNames(key, table,
                      item.First(), tableHun, onlyvalue, fieldName, oldID, showPlus, plusWhere
                      , anotherFieldNum, anotherFieldNumValue,
                      anotherFieldStr, anotherFieldStrValue);
                }
                else
                {
                    
                    adatok.addKeyAndTableNames(key, table,
                   null, tableHun, onlyvalue, fieldName, oldID, showPlus, plusWhere
                   , anotherFieldNum, anotherFieldNumValue, anotherFieldStr, anotherFieldStrValue);
                }

            }
            else
            {
                // plusWhere is appended verbatim after the LIKE condition, so it has to start with
                // its own connective, such as AND.
                string sqlcommand = string.Format(@"SELECT * FROM {0} WHERE {1} LIKE '{2}' {3}"
                    , table, fieldName, key.Replace("'", "''"), plusWhere ?? "");


                osszessor = DBFuncs.getValueFromSqlCon<DataTable>(
                    conTarget, sqlcommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));

                if (osszessor != null && osszessor.Rows.Count > 0)
                {
                    
                    adatok.addKeyAndTableNames(key, table,
                      (osszessor.Rows[0][idname].ToString()), tableHun, false, fieldName, oldID, showPlus
                      , plusWhere
                    , anotherFieldNum, anotherFieldNumValue, anotherFieldStr, anotherFieldStrValue
                      );
                }
                else if (onlyvalue)
                {
                    
                    // For value-only lookups, a miss is recorded without loading a candidate list.
                    adatok.addKeyAndTableNames(key, table,
                   null, tableHun, onlyvalue, fieldName, oldID, showPlus, plusWhere
                   , anotherFieldNum, anotherFieldNumValue, anotherFieldStr, anotherFieldStrValue);
                }
                else
                {
                    
                    // No match was found, so the whole table's key, ID and optional plusColumn are
                    // loaded without plusWhere, because {3} receives an empty string. They are
                    // cached so later keys for this table take the cached branch. If the target
                    // table is empty, nothing is recorded for this key.
                    sqlcommand = string.Format(@"SELECT {2},{1}{4} FROM {0} WHERE 1=1 {3}"
                        , table, idname, fieldName, "",
                        plusColumn == null ? "" : ("," + plusColumn));

                    osszessor = DBFuncs.getValueFromSqlCon<DataTable>(
                        conTarget, sqlcommand, null, null, null, WinIKSZ.TextAdminStatic(this.Page));



                    if (osszessor != null && osszessor.Rows.Count > 0)
                    {

                    
                        adatok.addKeyAndTableNames(key, table,
                       null, tableHun, onlyvalue, fieldName, oldID, showPlus, plusWhere
                       , anotherFieldNum, anotherFieldNumValue, anotherFieldStr, anotherFieldStrValue);

                    
                        adatok.addKeyTables(osszessor, table);
                    }
                }

            }


        }

        /// <summary>
        /// DataSourceID is cleared first because ASP.NET refuses to bind a GridView that has both
        /// DataSourceID and DataSource set. A null table binds an empty grid. Otherwise the default
        /// view is sorted, by FieldID unless sort is given, so the table needs that column.
        /// </summary>
        private void refresh(DataTable target, GridView view, string sort = null)
        {
            view.DataSourceID = "";

            DataView cursor = null;

            if (target != null)
            {
                cursor = target.DefaultView;
                cursor.Sort = sort == null ? "FieldID ASC" : sort;
            }

            view.DataSource = cursor;
            view.DataBind();
        }

        /// <summary>
        /// Lists the code values that insertCodeTabale will create. It starts from dsInsertedData's
        /// table and adds one row per pending insert-only entry, with the Hungarian table name in
        /// column 0 and the key in column 1. When KeyAndTableNames is null, the grid is not
        /// rebound.
        /// </summary>
        private void refreshInsertedData()
        {
            var data = DBFuncs.toDataTable(dsInsertedData);

            if (adatok.KeyAndTableNames != null)
            {
                var adatlist = (new List<KeyAndTableName>(
                   adatok.KeyAndTableNames.AsEnumerable().Where(item =>
                   (item.Value == null && item.OnlyInsert == true))
                   )
                   );
                if (adatlist != null && adatlist.AsEnumerable().Count() > 0)
                {
                    foreach (var item in adatlist.ToList())
                    {
                        DataRow dr = data.NewRow();
                        dr[0] = item.TableNameHun;
                        dr[1] = item.ItemKey;
                        data.Rows.Add(dr);
                        data.AcceptChanges();
                    }
                }

                refresh(data, GridViewInsertedData, "DataType ASC,DataWhat ASC");
            }



        }

        /// <summary>
        /// Lists unresolved keys that are not insert-only, so the user can map them by hand.
        /// Columns 0 to 4 are filled by position, so dsBeChanged's table has to keep that column
        /// order. The table name, old ID and plusWhere are carried along so each row can fill its
        /// own dropdown and setkeyValue can read them back.
        /// </summary>
        private void refreshBeChanged()
        {
            var data = DBFuncs.toDataTable(dsBeChanged);

            if (adatok.KeyAndTableNames != null)
            {
                var adatlist = (new List<KeyAndTableName>(
                   adatok.KeyAndTableNames.AsEnumerable().Where(item =>
                   (item.Value == null && item.OnlyInsert == false))
                   )
                   );
                if (adatlist != null && adatlist.AsEnumerable().Count() > 0)
                {
                    foreach (var item in adatlist.ToList())
                    {
                        DataRow dr = data.NewRow();
                        dr[0] = item.TableNameHun;
                        // ShowPlus is prefixed to the key so entries with the same key but
                        // different filters can be told apart.
                        dr[1] = item.ShowPlus + item.ItemKey;
                        dr[2] = item.TableName;
                        dr[3] = item.OldID;
                        dr[4] = item.PlusWhere;
                        data.Rows.Add(dr);
                        data.AcceptChanges();
                    }
                }

                refresh(data, GridViewBeChanged, "DataType ASC,DataWhat ASC");

                foreach (GridViewRow row in GridViewBeChanged.Rows)
                {
                    TextBox TextBoxTableName = (TextBox)row.FindControl("TextBoxTableName");
                    TextBox TextBoxPlusWhere = (TextBox)row.FindControl("TextBoxPlusWhere");
                    DropDownList DropDownListWhereOF = (DropDownList)row.FindControl("DropDownListWhereOF");

                    // DataSourceID is dropped before the list is filled from the cached candidates
                    // for that row's table and filter.
                    DropDownListWhereOF.DataSourceID = null;

                    DataTable sor = adatok.getkeyTable(TextBoxTableName.Text, TextBoxPlusWhere.Text);

                    Control_Functions.fillControl(new ListControl[] { DropDownListWhereOF },
                      sor, null, true, "");

                }
            }
        }

        /// <summary>
        /// Fills the page's lookup lists and starts a fresh adatok. The lists are the two fixed
        /// transport types, the organisations with the current one preselected, and the available
        /// databases without the current one. adatok is created from the full database table before
        /// that table is filtered; it is then stored, and the Duplikacio parameter is cleared.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {

            Control_Functions.fillControl(con, new ListControl[] { InputDropDownTrasportType.GetControl },
            string.Format(@"
                    SELECT 1 AS Azon,'Ügyfél átköltöztetése' AS Megn UNION
                    SELECT 2 AS Azon,'Család és háztartás átköltöztetése' AS Megn"), "Azon", "Megn");



            List<SzervezetElem> szervezetek = new Szervezetek(this.Page).getElemek();

            string[,] orgs = new string[szervezetek.Count, 2];

            for (int i = 0; i < szervezetek.Count; i++)
            {
                orgs[i, 0] = szervezetek[i].nev;
                orgs[i, 1] = szervezetek[i].id;
            }

            if (orgs != null && orgs.Length > 0)
            {
                Control_Functions.fillControl(new ListControl[] { InputDropDownSimpleJarasok.GetControl },
                        orgs, Reg.getCurrentReg(this.Page).getSzervezetID().ToString(), true);
            }



            DataTable tabla = ChangeDatabase.getDatabases(this.Page, null);

            adatok = new Datas(null, null, null, null, null, tabla, null, null, null, null);

            if (tabla != null && tabla.Rows.Count > 0)
            {
                // Drops the current registration's own database. CopyToDataTable throws on an
                // empty sequence, so when every row belongs to the current registration, tabla is
                // left unfiltered.
                var adatlist = (new List<DataRow>(
                  tabla.AsEnumerable().Where(item => !item[1].ToString()
                  .Equals(Reg.getCurrentReg(this.Page).getFullNev()))));

                if (adatlist != null && adatlist.Where(item => item != null).AsEnumerable().Count() > 0)
                {
                    tabla = adatlist.CopyToDataTable();
                }
            }


            if (tabla != null && tabla.Rows.Count > 0)
            {
                string[,] TownsList = new string[tabla.Rows.Count, 2];
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    // Rows matching the current name can remain only in that unfiltered case; they
                    // are skipped and leave null slots in TownsList.
                    if (tabla.Rows[i][1].ToString().Equals(Reg.getCurrentReg(this.Page).getFullNev()))
                    {
                        continue;
                    }
                    else
                    {
                        TownsList[i, 0] = tabla.Rows[i][1].ToString();
                        TownsList[i, 1] = tabla.Rows[i][0].ToString();
                    }


                }

                if (TownsList != null && TownsList.Length > 0)
                {
                    Control_Functions.fillControl(new ListControl[] { InputDropDownSimpleTowns.GetControl },
                            TownsList);
                }
            }


            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
               WebIKSZ.getModulIDStat().ToString(), adatok);

            ServerVariables.Store.clearLocalParamsWithPars(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), new string[] { "Duplikacio" });
        }

        /// <summary>
        /// Resets adatok to an empty Datas that keeps only JarasVarosai, in the same constructor
        /// slot that datasourceCharge fills with the database list. It then persists adatok and
        /// clears Duplikacio. Does nothing when adatok is null.
        /// </summary>
        private void ClearAdatok()
        {
            if (adatok == null)
            {
                return;
            }

            adatok = new Datas(null, null, null, null, null, adatok.JarasVarosai, null, null, null, null);

            ServerVariables.Store.storeLocalParams<Datas>(this.Page, "",
              WebIKSZ.getModulIDStat().ToString(), adatok);

            ServerVariables.Store.clearLocalParamsWithPars(this.Page, "",
            WebIKSZ.getModulIDStat().ToString(), new string[] { "Duplikacio" });
        }

        private void basicVisibleSettings()
        {
            HtmlTable PersonTablet = PersonTable;
            Panel PanelErintetttab = PanelErintett;
            Panel PanelKeret = PanelKerelem;
            Panel PanelEll = PanelEllatas;
            // Hides the detail panels, the person table and the transfer button in one chained
            // assignment.
            PanelGyhivEllatas.Visible = PanelTransferOutJaras.Visible = PanelEllatas.Visible = PanelKeret.Visible =
            PanelErintetttab.Visible = PersonTablet.Visible = false;


            setImageTransferVisible(false);
        }

        /// <summary>
        /// Formats a value for inline SQL: empty input gives the literal text null; otherwise the
        /// value is returned, wrapped in apostrophes when apostrophe is true. "" gives null, and
        /// "12" with true gives '12'. A null input throws on Length.
        /// </summary>
        private string ifEmptyThenNull(string imput, bool apostrophe = false)
        {
            string characterSet = apostrophe ? "'" : "";
            return imput.Length == 0 ? "null" : characterSet + imput + characterSet;
        }


    }
}
