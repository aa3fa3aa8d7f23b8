using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace kozszolgalati.pages
{
    /// <summary>
    /// The part of TempTables that works through a TempControl (apart, so that the rest does not wait on it).
    /// </summary>
    public static partial class TempTables
    {
        /// <summary>
        /// The rows of the temp table of a tab that are not deleted. A tab that was never opened has no table
        /// in the session yet: it is loaded first, through the temp table registered for the tab.
        /// </summary>
        public static IEnumerable<DataRow> TempLoadManual(SqlConnection con, InterfaceMaster master, TempControl temp, AjaxControlToolkit.TabPanel tab)
        {
            DataTable table = temp.getDataTable(master.MyPage);
            if (table == null)
            {
                TempControl.TempControlGridInitManual(con, master, tab, null);
                table = temp.getDataTable(master.MyPage);
            }
            return table == null ? Enumerable.Empty<DataRow>() : table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
        }
    }
}
