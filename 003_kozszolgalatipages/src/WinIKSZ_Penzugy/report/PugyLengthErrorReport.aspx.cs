/*
 * Shows a list report whose rows come from report parameters stored for the current module.
 * Page_Load casts the master to ReportMaster and sets the title. It declares four columns
 * (Telepules, Tipus, Message, Megnevezes) with blank header names, widths, a 2-by-4 grouping
 * matrix with one column per field, and styles. It then sets a short date format for all columns,
 * loads the table through setParameters and hands it to the master.
 */
using System;
using System.Data;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class PugyLengthErrorReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage; 

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;
            MyMasterPage.setTitle_name("Határértéket átlépő kifejezések listája");

            string[] fieldnames = new string[] {"","","","" };
            string[] fields = new string[] { "Telepules", "Tipus", "Message", "Megnevezes"};
            int[] fieldwidths = new int[] { 80, 60, 90, 150 };
            int[,] fieldsgroup = new int[2, 4] {
                { 0, 1, 1, 2 },
                { 1, 1, 0, 1 }
            };
            string[] fieldsgroupStyle = new string[] {
                "background-color:#E3E3E3;font-weight:bold;font-size:12px;", "", "" };
            int[] rowsStyleHeadOrData = new int[] { 2, 3, 2 };
            MyMasterPage.setField(fieldnames, fields, fieldwidths, null, fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData);
            MyMasterPage.setDatumFormatumAllColumns(Constants.DateFormat.SHORT);
            // Must run before setDataTable, since table stays null until setParameters assigns it.
            setParameters();            
            MyMasterPage.setDataTable(table);
        }


        #region rekord szamok beszerzese

        DataTable table = null;

        private void setParameters(int tagtip = 1)
        {
            table = Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()); 
        }

        #endregion



    }
}
