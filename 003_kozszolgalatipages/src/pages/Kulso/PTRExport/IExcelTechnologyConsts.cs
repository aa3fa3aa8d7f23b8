using System;
using System.Collections.Generic;

namespace pages.Kulso.PTRExport
{
    /// <summary>
    /// Column names shared by the IExcelTechnology implementations: XlsxColumns[i] is the letter
    /// name of the zero-based column i ("A", "B", ..., "Z", "AA", ... up to "XFD", the last
    /// column of an xlsx sheet), and getIndex turns such a name back into its index.
    /// </summary>
    public static class IExcelTechnologyConsts
    {
        public const int XlsxColumnCount = 16384;

        public static readonly string[] XlsxColumns = createColumns();

        private static readonly Dictionary<string, int> ColumnIndexes = createIndexes();

        /// <summary>
        /// Zero-based index of a column name such as "D" or "BX"; -1 for a name that is no column.
        /// </summary>
        public static int getIndex(string column)
        {
            int idx;
            return column != null && ColumnIndexes.TryGetValue(column.Trim().ToUpperInvariant(), out idx) ? idx : -1;
        }

        private static string[] createColumns()
        {
            string[] columns = new string[XlsxColumnCount];
            for (int i = 0; i < XlsxColumnCount; i++)
            {
                string name = "";
                int n = i + 1;
                while (n > 0)
                {
                    n--;
                    name = (char)('A' + n % 26) + name;
                    n /= 26;
                }
                columns[i] = name;
            }
            return columns;
        }

        private static Dictionary<string, int> createIndexes()
        {
            Dictionary<string, int> indexes = new Dictionary<string, int>(XlsxColumns.Length);
            for (int i = 0; i < XlsxColumns.Length; i++)
            {
                indexes.Add(XlsxColumns[i], i);
            }
            return indexes;
        }
    }
}
