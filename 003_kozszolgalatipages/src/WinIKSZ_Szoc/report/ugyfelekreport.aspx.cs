/*
 * Lists clients with their primary address as a sortable master-page report. Page_Load sets the
 * title and the columns with their sort flags. On the first request only, it has setParameters
 * build the query from the stored filter. It then passes the query, the parameters and the default
 * ordering by name to the ReportMaster.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class UgyfelekReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name($"Ügyfelek");

            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);
            // On postbacks setParameters is skipped, so commandString and commandParameters reach
            // the master page with their initial values of "" and null.
            if(!IsPostBack) { 
            setParameters(); }
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("UgyfelNev ASC");

        }

        private void setParameters()
        {
            SqlCommand commandParam = Classes.ServerVariables.Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (commandParam != null)
            {
                // The join is limited to addresses flagged Elsodleges = 1. {0} is the WHERE clause
                // taken from the stored command's text. Lakcim is built with +, so under SQL
                // Server's default setting any missing part, such as a client with no address,
                // makes the whole Lakcim NULL.
                commandString = String.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY UgyfelNev) AS snr,u.UgyfelID, u.UgyfelNev, u.SzulIdo, u.AnyjaNeve, u.TAJSzam, u.HalmozottanHatranyos,
                        (cu.KozteruletNev + ' ' + ckj.Megnevezes) as KozteruletNev, uc.Hazszam, ct.TelepulesNev,ct.irszam+' '+ct.TelepulesNev+', '+cu.KozteruletNev 
                    + ' ' + ckj.Megnevezes+' '+uc.hazszam as Lakcim
                    FROM (SELECT UgyfelID, UgyfelNev, dbo.LongYearMonthDay2(SzulIdo) as SzulIdo,
                        TipusID, AnyjaNeve, TAJSzam, HalmozottanHatranyos, Aktiv, Rontott FROM SzeUgyfel) u
                    LEFT OUTER JOIN SzeUgyfelCim uc ON ( u.UgyfelID = uc.UgyfelID AND uc.Elsodleges = 1 )
                    LEFT OUTER JOIN CimTelepules ct ON (uc.TelepulesID = ct.TelepulesID)
                    LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID)
                    LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = uc.UtcaID)
                    LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
                    {0}", DBFuncs.getWhereFromSql(commandParam.CommandText));
                // The stored command's parameters are copied so the WHERE clause placeholders
                // still resolve.
                commandParameters = ReportMaster.copyParam(commandParam.Parameters);
            }
        }

        /// <summary>
        /// The five columns line up by index across names, fields and widths, and fieldsortype
        /// gives one flag per column.
        /// </summary>
        private string[] fieldnames = { "", "Név", "Születési idő", "Anyja neve", "Lakcím" };
        private string[] fields = { "snr", "UgyfelNev", "SzulIdo", "AnyjaNeve", "Lakcim" };
        private int[] fieldwidths = { 10, 48, 25, 48, 64 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;
        private int[] fieldsortype = { 1, 1, 1, 1, 1 };
    }
}
