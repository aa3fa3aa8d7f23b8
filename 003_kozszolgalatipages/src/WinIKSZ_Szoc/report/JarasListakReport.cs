using System;
using System.Data;
using System.Linq;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The print pages of the district lists (Listazas/ListakJaras). selectAllit runs the query of the chosen list
    /// type in every database of the sign-in and stores the rows as one DataTable under the statistics module ID
    /// (with a "db" column naming the database, where the query adds it); each page prints that table grouped by
    /// the levels of its columns. Without a stored table the page prints its captions only.
    /// </summary>
    public abstract class JarasListakReport : System.Web.UI.Page
    {
        private readonly string title;
        private readonly string order;
        private readonly string[] fieldnames;
        private readonly string[] fields;
        private readonly int[] fieldwidths;
        private readonly int[,] fieldsgroup;
        private readonly string[] amounts;

        /// <summary>
        /// fieldnames, fields and fieldwidths are parallel; fieldsgroup's first row gives each column's group level
        /// (0 for the outermost group, the highest for the data rows), its second row marks the key columns of
        /// each level. order is the DataView sort of the rows, the group columns first; amounts are the columns
        /// printed in forints.
        /// </summary>
        protected JarasListakReport(string title, string order, string[] fieldnames, string[] fields, int[] fieldwidths, int[,] fieldsgroup, params string[] amounts)
        {
            this.title = title;
            this.order = order;
            this.fieldnames = fieldnames;
            this.fields = fields;
            this.fieldwidths = fieldwidths;
            this.fieldsgroup = fieldsgroup;
            this.amounts = amounts;
        }

        /// <summary>The captions of the columns; a page whose captions depend on the request overrides it.</summary>
        protected virtual string[] getFieldnames()
        {
            return fieldnames;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ReportMaster MyMasterPage = (ReportMaster)Page.Master;
            DataTable table = Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString());

            // Some columns of the list's query depend on the choices of the list page (an amount column, the
            // module's variant): only the columns that the stored table holds are printed.
            int[] shown = shownColumns(table, fields);
            string[] captions = getFieldnames();
            string[] shownFields = shown.Select(i => fields[i]).ToArray();
            int[,] group = new int[2, shown.Length];
            for (int i = 0; i < shown.Length; i++)
            {
                group[0, i] = fieldsgroup[0, shown[i]];
                group[1, i] = fieldsgroup[1, shown[i]];
            }

            // The outermost group is shaded, the inner groups are bold, the data rows are plain.
            int levels = shown.Max(i => fieldsgroup[0, i]) + 1;
            string[] fieldsgroupStyle = new string[levels];
            int[] rowsStyleHeadOrData = new int[levels];
            for (int level = 0; level < levels - 1; level++)
            {
                fieldsgroupStyle[level] = level == 0 ? "background-color:#E3E3E3;font-weight:bold;font-size:12px;" : "font-weight:bold;";
                rowsStyleHeadOrData[level] = level == 0 ? 2 : 3;
            }
            fieldsgroupStyle[levels - 1] = "";

            MyMasterPage.setTitle_name(title);
            MyMasterPage.setField(shown.Select(i => captions[i]).ToArray(), shownFields, shown.Select(i => fieldwidths[i]).ToArray(), null,
                group, fieldsgroupStyle, rowsStyleHeadOrData);
            for (int i = 0; i < shownFields.Length; i++)
            {
                // Most dates come converted to text (yyyy.MM.dd); the ones that come as dates are printed short.
                if (table != null && table.Columns[shownFields[i]].DataType == typeof(DateTime))
                {
                    MyMasterPage.setDatumFormatum(i, Constants.DateFormat.SHORT);
                }
                if (amounts.Contains(shownFields[i]))
                {
                    MyMasterPage.setNumberFormat(i, ReportMaster.NumberFormatType.DOUBLEFT);
                }
            }

            // The grouping compares each row with the one before it, so the rows are sorted by the groups first.
            MyMasterPage.setDataTable(MyMasterPage.setOrderByDataTable(table, order));
        }

        /// <summary>
        /// The indexes of the columns that the stored table holds, in their order; every column when nothing is
        /// stored.
        /// </summary>
        public static int[] shownColumns(DataTable table, string[] fields)
        {
            return Enumerable.Range(0, fields.Length).Where(i => table == null || table.Columns.Contains(fields[i])).ToArray();
        }
    }
}
