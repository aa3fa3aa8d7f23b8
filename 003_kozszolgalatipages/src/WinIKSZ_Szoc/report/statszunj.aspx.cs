/*
 * Shows suspended benefits from a DataTable that was prepared elsewhere and stored in the report
 * parameter store for the statistics module; no query is run. Page_Load configures the columns and
 * grouping and sets short date formatting for all columns on the master page. setParameters then
 * fetches the table, and the table is handed to setDataTable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Data;
using static Fuggvenyek.Constants;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class Szunetelesek : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyMasterPage = (ReportMaster)Page.Master;

            MyMasterPage.setTitle_name("Szünetelő támogatások");

            MyMasterPage.setField(fieldnames, fields, fieldwidths, null,
                        this.fieldsgroup, this.fieldsgroupStyle, this.rowsStyleHeadOrData);

            MyMasterPage.setDatumFormatumAllColumns(DateFormat.SHORT);

            setParameters();
            MyMasterPage.setDataTable(table);
        }


        private void setParameters()
        {
            // The store is read with the statistics module ID as key. If nothing is stored, table
            // keeps its null default, and that null is what setDataTable receives.
            DataTable ellsz = Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (ellsz != null) { table = ellsz; }
        }

        /// <summary>
        /// The nine columns line up by index across names, fields, widths and both fieldsgroup
        /// rows.
        /// </summary>
        private string[] fieldnames = { "", "Ellátás", "Sorsz", "Név", "Szül. idő", "Határozatszám", "Kezdete", "Várható vége", "Vége" };

        private string[] fields = { "db","EllatasJogcim", "rank", "UgyfelNev", "SzulIdo", "FelvUgyiratszam", "SzunKezd", "SzunVarhato", "SzunVeg" };

        private int[] fieldwidths = { 80, 150, 10, 40, 20, 80, 20, 20, 20 };

        private string commandString = "";

        private SqlParameter[] commandParameters = null;

        int[,] fieldsgroup = { { 0, 1, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0 } };
        string[] fieldsgroupStyle = { "background-color:#E3E3E3;font-weight:bold;font-size:12px;", "font-weight:bold;", "" };

        int[] rowsStyleHeadOrData = { 2, 3, 0 };

        private DataTable table = null;

        private int[] fieldsortype = { 1, 1, 1, 1, 1, 1, 1 };

    }
}
