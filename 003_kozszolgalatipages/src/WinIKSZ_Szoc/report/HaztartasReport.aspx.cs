using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The households (SzeHaztartas) that the Haztartas page's grid lists, with the grid's filter: the address and
    /// the counts of members living together and of children that the page keeps on each household.
    /// </summary>
    public class HaztartasReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel: column header, result column, width and sort type share one index.
        /// </summary>
        private string[] fieldnames = { "", "Cím", "Együttlakók száma", "Gyermekek száma" };
        private string[] fields = { "snr", "Cim", "Egyuttlakok", "GyermekekSzama" };
        private int[] fieldwidths = { 10, 90, 25, 25 };
        private int[] fieldsortype = { 1, 1, 2, 2 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Háztartások");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);

            // As on the other report pages, the query is built on the first load only.
            if (!IsPostBack)
            {
                setParameters();
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("Cim");
        }

        private void setParameters()
        {
            SqlCommand commandParam = Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (commandParam != null)
            {
                // The grid's filter (on alias H) is kept; the address is written from the household's own
                // address columns, the lot number where there is no house number.
                commandString = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ct.TelepulesNev, cu.KozteruletNev, H.HazSz) AS snr,
                        ISNULL(ct.IrSzam + ' ', '') + ISNULL(ct.TelepulesNev, '') + ISNULL(', ' + cu.KozteruletNev, '') + ISNULL(' ' + ckj.Megnevezes, '')
                        + ISNULL(' ' + H.HazSz, '') + ISNULL(' ' + H.Epulet, '') + ISNULL(' ' + H.LepcsoHaz, '') + ISNULL(' ' + H.Emelet, '') + ISNULL(' ' + H.Ajto, '')
                        + CASE WHEN ISNULL(H.HazSz, '') = '' THEN ISNULL(' hrsz. ' + H.Helyrajziszam, '') ELSE '' END AS Cim,
                        H.Egyuttlakok, H.GyermekekSzama
                    FROM SzeHaztartas H
                    LEFT OUTER JOIN CimTelepules ct ON ct.TelepulesID = H.TelepulesID
                    LEFT OUTER JOIN CimUtca cu ON cu.UtcaID = H.UtcaID
                    LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
                    {0}", DBFuncs.getWhereFromSql(commandParam.CommandText));
                commandParameters = ReportMaster.copyParam(commandParam.Parameters);
            }
        }
    }
}
