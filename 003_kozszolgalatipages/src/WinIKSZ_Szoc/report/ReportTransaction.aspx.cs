/*
 * Configures the shared ReportMaster to list transactions. It sets the column names, field names,
 * widths, grouping, number and date formats, and two summary lines with "Osszeg" totals. The data
 * table comes from the stored report parameters for the current module and is sorted by "db,rank"
 * before being handed to the master page.
 */
using System;
using System.Data;
using kozszolgalati.Classes;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// ReportTransaction osztálya.
    /// </summary>
    public class ReportTransaction : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;
        #region "init"
        /// <summary>
        /// fieldnames, fields and fieldwidths are parallel arrays of ten entries each. Index i
        /// names, binds and sizes the same column.
        /// </summary>
        private string[] fieldnames = { "Település", "Tranzakció szám", "Ellátás", "S.sz.", "Ügyfél", "Szül.idő", "Utalás dátuma", "Utalás összege", "Esedékesség", "Ügyiratszám" };
        private string[] fields = { "db", "TranzakcioID", "EllatasJogcim", "rank", "CimzettNev", "SzulIdo", "UtalasDatum", "Osszeg", "EsedekesDatum", "FelvUgyiratszam" };
        private int[] fieldwidths = { 150, 50, 150, 10, 140, 40, 40, 40, 40, 50 };
        /// <summary>
        /// Both rows hold ten entries, one per column, matching the column arrays.
        /// </summary>
        private int[,] fieldsgroup = { { 0, 1, 2, 3, 3, 3, 3, 3, 3, 3 }, { 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 } };
        private string[] fieldsgroupStyle = { "background-color:#E3E3E3;font-weight:bold;", "background-color:#E3E3E3;font-weight:bold;", "", "" };

        private int[] rowsStyleHeadOrData = { 3, 2, 0, 0 };
        DataTable table = null;
        protected System.Web.UI.WebControls.Label LabelsummaryTittle;
        protected System.Web.UI.WebControls.Label Labelsummary;
        #endregion
        #region "paraméterek"
        /// <summary>
        /// Takes the stored parameter table only when it is not null. Then it sorts table by
        /// "db,rank", which are the fields of columns 0 and 3.
        /// </summary>
        private void setParameters(int tagtip = 1)
        {
            DataTable tabla = Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (tabla != null)
            {
                table = tabla;
            }
            table = MyMasterPage.setOrderByDataTable(table, "db,rank");
        }
        #endregion
        #region "normál oldal"
        /// <summary>
        /// ReportTransaction osztálya Page_Load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Tranzakció adatok");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, null, fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData);
            MyMasterPage.setNew_line(6);
            // Index 7 is the "Osszeg" column, "Utalás összege".
            MyMasterPage.setNumberFormat(7, ReportMaster.NumberFormatType.DOUBLEFT);
            // Two summary lines, each with a text label and a total of "Osszeg": "Ellátás
            // összesen:" and "Tranzakció összesen:".
            MyMasterPage.Summarys = new ReportMaster.SummaryData[] {
                new ReportMaster.SummaryData(2,4,
                    new ReportMaster.SummaryType[]
                    {new ReportMaster.SummaryType(null,"Ellátás összesen:",true), new ReportMaster.SummaryType("Osszeg",null,true) }),
                 new ReportMaster.SummaryData(1,4,
                    new ReportMaster.SummaryType[]
                    {new ReportMaster.SummaryType(null,"Tranzakció összesen:",true), new ReportMaster.SummaryType("Osszeg",null,true) })
            };
            MyMasterPage.setDatumFormatumAllColumns(Constants.DateFormat.SHORT);
            // Runs after the column setup and before setDataTable, so that the sorted table is the
            // one passed to the master page.
            setParameters();
            MyMasterPage.setSeparate_group(1, 3);
            MyMasterPage.setDataTable(table);
        }
        #endregion
    }
}
