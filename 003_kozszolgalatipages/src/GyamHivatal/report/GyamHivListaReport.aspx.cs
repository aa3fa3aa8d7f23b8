/*
 * Sets up a list report on the ReportMaster master page: captions, data fields, widths, grouping
 * rows, date format, line breaks, styles and ordering by rank. setParameters loads the SQL text
 * from stored report parameters looked up by the current module ID, and it must run before
 * setCommandstring and setParameterek receive commandString and commandParameters. A second stored
 * command returns a child count, whose first cell appears in LBRPTSummary, or 0 when that command
 * is absent.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;

namespace kozszolgalati.pages.GyamHivatal.report
{
    public partial class GyamHivListaReport : System.Web.UI.Page
    {
        /// <summary>
        /// fieldnames, fields and fieldwidths are parallel arrays of eleven entries each, giving
        /// caption, data column and width at the same index. The empty first caption sits over
        /// rank.
        /// </summary>
        private string[] fieldnames = {
                 "",
                "Gyermek/Önjogú neve",
                "Szül.idő",
                "Beérkezés dátum",
                "Hat. száma",
                "Hat. kelte",
                "Hat. jogerős",
                "Köv. felülvizsg",
                "Megsz. kelte",
                "Megsz. jogerős",
                
                "Ügytípus"
            };
        private string[] fields = {
                "rank",
                "UgyfelNev",
                "SzulIdo",
                "Datum",
                "HatSzam",
                "HatKelte",
                "HatJogero",
                "KovFelulVizs",
                "MegszKelte",
                "MegszJogero",
                "TIP"
            };

        private int[] fieldwidths = { 35, 80, 35, 35, 70, 35, 35, 35, 35, 35 , 180};
        /// <summary>
        /// Each row holds one flag per column, eleven wide, and lines up by row index with
        /// fieldsgroupStyle and rowsStyleHeadOrData. The first row has 0 for the last column (TIP),
        /// and the second has 1 everywhere.
        /// </summary>
        private int[,] fieldsgroup =            {
                                        {1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0},
                                        {1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1}
                                    };
        private string[] fieldsgroupStyle =            {
                        "background-color:#E3E3E3;font-weight:bold;font-size:12px;",
                        ""
                    };
        private int[] rowsStyleHeadOrData =
            {
                                                2,
                                                3
            };


        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        kozszolgalati.pages.WinIKSZ_Szoc.report.ReportMaster MyMasterPage;
        private string SQLSumGyermek;

        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (kozszolgalati.pages.WinIKSZ_Szoc.report.ReportMaster)Page.Master;

            MyMasterPage.setTitle_name("Ügytípusok listázása");

            MyMasterPage.setField(fieldnames, fields, fieldwidths
                                     , null, fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData);

            MyMasterPage.setField(fieldnames, fields, fieldwidths);

            MyMasterPage.setDatumFormatumAllColumns(Constants.DateFormat.SHORT);
            MyMasterPage.setNew_line(4, true);
            MyMasterPage.setNew_line(8, true);
            // az összesítésnél hívatkozzunk a csoportosításnéál használt oszlopindexre.
            MyMasterPage.setSeparate_group(1, 1);

            // Must come before setCommandstring, because commandString starts empty and is filled
            // only here.
            setParameters();

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);

            MyMasterPage.setStyleFields(0, "font-weight:bold");
            MyMasterPage.setStyleFields(1, "font-weight:bold");

            // Rows are ordered by rank, the first column.
            MyMasterPage.setOrderBy("rank");

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                string SumGyerm = "0";
                // With no stored count command, SQLSumGyermek stays null and the summary shows 0.
                // Otherwise the first cell of the first returned row is shown, so the command must
                // return at least one row.
                if (!String.IsNullOrEmpty(this.SQLSumGyermek))
                    SumGyerm = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, SQLSumGyermek, null, null, true)[0][0].ToString();
                
                LBRPTSummary.Text ="Gyermekek száma:"+ SumGyerm; 
            }

        }

       

        /// <summary>
        /// Ellenörzi van e az applikacioban ilyen parméterezett tabla es onnan betölti a paramételes sql scriptet.
        /// </summary>
        ///<param name="tagtip">
        ///  1 GyamHivatal
        ///</param> 
        private void setParameters(int tagtip = 1)
        {
            // Ha nem null akkor azt jelenti, hogy létezik az adattáblában és kiszedtük sikeresen.   
            SqlCommand[] reportParams = Classes.ServerVariables.Store.getReportParams<SqlCommand[]>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            // A null result leaves commandString empty. Otherwise the first command is the list
            // query and the second the count query, so the stored set must hold at least two
            // commands.
            if (reportParams != null)
            {
                commandString = reportParams[0].CommandText;
                SQLSumGyermek = reportParams[1].CommandText;
            }
        }
    }
}
