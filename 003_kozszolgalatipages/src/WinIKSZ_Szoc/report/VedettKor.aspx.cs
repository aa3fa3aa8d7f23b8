/*
 * Shows the report of clients reaching pension age, handing ReportMaster its column definitions,
 * query and sort order. The query's extra condition is read back from the report-parameter store,
 * where EgyszeruLista's print button puts it. That condition is appended to the fixed WHERE
 * clause.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.Szoc;
using System.Data.SqlClient;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public class VedettKor : System.Web.UI.Page
    {
        ReportMaster MyMasterPage;

        /// <summary>
        /// The four column arrays are parallel: index i gives the header, result column, width and
        /// sort type of one report column.
        /// </summary>
        private string[] fieldnames = new string[] {"Név", "Születési idő", "Anyja neve", "Nyugdíjkor elérése"};
        private string[] fields = new string[] { "FullName", "SzulIdo", "AnyjaNeve", "VK"};
        private int[] fieldwidths = new int[] { 38, 25, 38, 38 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;
        private int[] fieldsortype = new int[] { 1, 1, 1, 1 };

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Nyugdíjkort elérők");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);

            if (!IsPostBack)
            {
                setParameters();
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy(" VK,UgyfelNev,SzulIdo,AnyjaNeve");


        }

        private void setParameters()
        {
            string where = Store.getReportParams<string>(this, "", WebIKSZ.getModulIDStat().ToString());
            if (where != null)
            {
                // The stored fragment starts with " AND", so it extends the WHERE clause directly.
                // Style 102 renders dates as yyyy.mm.dd. If nothing is stored, commandString stays
                // empty.
                commandString = @"SELECT UgyfelNev, ISNULL(ti.MEGNEVEZES + ' ','') + U.Ugyfelnev AS FullName, convert(VARCHAR(10),SzulIdo,102) AS  SzulIdo,AnyjaNeve,convert(VARCHAR(10),dbo.vedett_koru2(SzulIdo),102)  AS VK 
                      FROM SZeugyfel U
                      LEFT OUTER JOIN SzeTitulus ti ON (U.TitulusID = ti.ID)
                      WHERE Aktiv=1 AND Rontott=0" + " " + where;

            }
        }
    }
}
