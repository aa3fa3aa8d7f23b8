using System;
using System.Data;

namespace kozszolgalati.pages.Common
{
    /// <summary>
    /// General merging: two tables of the same columns, the rows to choose from (Streets) and the chosen
    /// ones (Selected_streets); rows move between them by their ID column. Palyazatok keeps one in its
    /// page store, so it is serializable.
    /// </summary>
    public class AltalanosEGyesites
    {
        [Serializable]
        public class Datas
        {
            public DataTable Streets { get; set; }
            public DataTable Selected_streets { get; set; }

            public Datas(DataTable streets, DataTable selected_streets)
            {
                Streets = streets;
                Selected_streets = selected_streets;
            }

            private static DataRow findRow(DataTable table, string id)
            {
                if (table == null) return null;
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && row["ID"].ToString() == id) return row;
                }
                return null;
            }

            /// <summary>The row of the candidates with the given ID, or null.</summary>
            public DataRow getSelectedRow(string id)
            {
                return findRow(Streets, id);
            }

            /// <summary>Copies the candidate row among the chosen ones (once).</summary>
            public void move(string id)
            {
                DataRow row = findRow(Streets, id);
                if (row == null || findRow(Selected_streets, id) != null) return;
                Selected_streets.ImportRow(row);
            }

            /// <summary>Takes the chosen row back: it leaves the chosen ones and stands among the candidates.</summary>
            public void move_undo(string id)
            {
                DataRow row = findRow(Selected_streets, id);
                if (row == null) return;
                if (findRow(Streets, id) == null) Streets.ImportRow(row);
                Selected_streets.Rows.Remove(row);
            }

            /// <summary>
            /// Adds to the candidates each chosen row that they lack, so that a row taken back can be
            /// chosen again.
            /// </summary>
            public void repair(DataTable selected, DataTable streets)
            {
                if (selected == null || streets == null) return;
                foreach (DataRow row in selected.Rows)
                {
                    if (findRow(streets, row["ID"].ToString()) == null) streets.ImportRow(row);
                }
            }
        }
    }
}
