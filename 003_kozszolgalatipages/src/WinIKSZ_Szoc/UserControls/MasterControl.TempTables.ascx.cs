/*
 * Keeps at most one temp table (TempOperation) per tab and ties it to the record's life cycle. New
 * empties every table. Loading a record points each table at the selected id and reloads it on the
 * same connection. Saving writes each table's added, changed and deleted rows to its own data
 * table with the record id as foreign key. A tab change reloads only that tab's table on a
 * connection of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    /// <summary>
    /// The rest of MasterControl: the temp tables (TempOperation) of the tabs, which are loaded with the
    /// selected record and written with the posted or edited one.
    /// </summary>
    public partial class MasterControl
    {
        /// <summary>
        /// Filled by pages through putListTempTable; each new, load, save and cancel step walks all
        /// entries in list order.
        /// </summary>
        private readonly List<TempOperation> tempTables = new List<TempOperation>();

        public void putListTempTable(TempOperation to)
        {
            // An entry with the same tab name is replaced, not doubled, so registering again on
            // each request keeps one entry per tab.
            tempTables.RemoveAll(t => t.Tab_Panel_Name == to.Tab_Panel_Name);
            tempTables.Add(to);
        }

        public List<TempOperation> getListTempTable() { return tempTables; }

        public TempOperation getItemTempTable(string tabid)
        {
            // A table registered for the modal form of a tab (name + "_MODAL") is found by the
            // plain tab id too; the first match in list order wins.
            return tempTables.FirstOrDefault(t => t.Tab_Panel_Name == tabid || t.Tab_Panel_Name == tabid + "_MODAL");
        }

        public void clearTempTable(string tabid)
        {
            TempOperation to = getItemTempTable(tabid);
            if (to != null) to.getTempControl().clearTable();
        }

        /// <summary>
        /// A temp táblák új, módosított és törölt sorait a saját táblájukba írja, a külső kulcs az id.
        /// </summary>
        private void saveTempTables(SqlConnection con, string id, bool acceptChanges)
        {
            foreach (TempOperation to in tempTables)
            {
                // A tab whose control has no data table is skipped entirely, and its post id is
                // not set either.
                DataTable dt = to.getTempControl().getDataTable(Page);
                if (dt == null) continue;
                DataTable schema = new DataTable();
                // An empty SELECT with FillSchema gives the target's columns, so only data-table
                // columns that exist there and are not identities, the key or the foreign key are
                // written.
                using (SqlCommand sc = new SqlCommand("SELECT TOP 0 * FROM " + to.getData_table_name(), con))
                {
                    new SqlDataAdapter(sc).FillSchema(schema, SchemaType.Source);
                }
                string key = to.getTemp_id(), fk = to.getForeign_key();
                List<string> cols = dt.Columns.Cast<DataColumn>().Select(col => col.ColumnName)
                    .Where(n => schema.Columns.Contains(n) && n != key && n != fk && !schema.Columns[n].AutoIncrement).ToList();
                foreach (DataRow row in dt.Rows)
                {
                    using (SqlCommand cmd = new SqlCommand("", con))
                    {
                        if (row.RowState == DataRowState.Added)
                        {
                            // E.g. cols [Nev, Osszeg] and fk SzulID give "INSERT INTO T
                            // (Nev,Osszeg,SzulID) VALUES (@p0,@p1,@fk)"; with no cols only the
                            // foreign key is inserted.
                            cmd.CommandText = string.Format("INSERT INTO {0} ({1}{2}) VALUES ({3}@fk)", to.getData_table_name(),
                                string.Concat(cols.Select(n => n + ",")), fk, string.Concat(cols.Select((n, i) => "@p" + i + ",")));
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            // The foreign key is set again on update, so a row that belonged to
                            // another id is moved to this record.
                            cmd.CommandText = string.Format("UPDATE {0} SET {1}{2}=@fk WHERE {3}=@key", to.getData_table_name(),
                                string.Concat(cols.Select((n, i) => n + "=@p" + i + ",")), fk, key);
                            cmd.Parameters.AddWithValue("@key", row[key]);
                        }
                        else if (row.RowState == DataRowState.Deleted)
                        {
                            cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@key", to.getData_table_name(), key);
                            // A deleted row's current values cannot be read, so the key comes from
                            // its original version.
                            cmd.Parameters.AddWithValue("@key", row[key, DataRowVersion.Original]);
                        }
                        else continue;
                        if (row.RowState != DataRowState.Deleted)
                        {
                            for (int i = 0; i < cols.Count; i++) cmd.Parameters.AddWithValue("@p" + i, row[cols[i]] ?? DBNull.Value);
                            // A null id is written as NULL.
                            cmd.Parameters.AddWithValue("@fk", (object)id ?? DBNull.Value);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                // The table now refers to the saved record. acceptChanges marks its rows
                // unchanged, so a later save does not write them twice; without it they stay
                // pending.
                to.setPostID(id);
                if (acceptChanges) to.getTempControl().acceptChanges();
            }
        }

        public void TempCancelClick()
        {
            foreach (TempOperation to in tempTables)
            {
                to.getTempControl().tempCancel();
            }
        }

        partial void tempNew()
        {
            foreach (TempOperation to in tempTables)
            {
                // Emptied rather than reloaded: a new record has no rows yet.
                to.getTempControl().setDataTable(null);
            }
        }

        partial void tempLoad(SqlConnection con)
        {
            foreach (TempOperation to in tempTables)
            {
                // The post id is set before the reload, so each table reads the rows of the record
                // just selected.
                to.setPostID(getSelectedID());
                to.reloadTempControl(con, this);
            }
        }

        partial void tempSave(SqlConnection con, string id, bool acceptChanges)
        {
            saveTempTables(con, id, acceptChanges);
        }

        partial void tempTabChanged(string tabId)
        {
            TempOperation to = getItemTempTable(tabId);
            if (to == null) return;
            // openConnection(null) opens a new connection from the data source, and the using
            // block closes it after the single reload.
            using (SqlConnection con = openConnection(null))
            {
                to.reloadTempControl(con, this);
            }
        }
    }
}
