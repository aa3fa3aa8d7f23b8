/*
 * Compares DataRows by matching column names and string values position by position, and hashes on
 * the one column named by ID; no rows are equal until ID is set.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace kozszolgalati
{
    public class CustomComparer : IEqualityComparer<DataRow>
    {
        string id;
        public string ID { get { return id; } set { id = value; } }

        public bool Equals(DataRow x, DataRow y)
        {
            // A null ID makes every pair unequal, even a row compared with itself.
            if (ID == null)
                return false;
            else
            {
                // The loop uses x's column count, so y's table needs at least as many columns, and
                // any extra columns in y are ignored.
                for (int i = 0; i < x.Table.Columns.Count; i++)
                {
                    if (!x.Table.Columns[i].ColumnName.Equals(y.Table.Columns[i].ColumnName))
                        return false;
                    if (!x[i].ToString().Equals(y[i].ToString()))
                        return false;
                }
                return true;
            }
        }

        public int GetHashCode(DataRow obj)
        {
            // Only the ID column goes into the hash.
            int hCode = obj[ID == null ? "-1" : ID].GetHashCode();
            return hCode;
        }
    }
}
