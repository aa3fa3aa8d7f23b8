/*
 * Sets up the ReportMaster page for a ten-column listing titled "Lista kiegészítve a
 * veszélyeztetés okaival". It takes its SQL from session, uses no parameters and formats all
 * columns as short dates.
 */
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Gyamugy.Report
{
    public class Vesz : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;
            MyMasterPage.setTitle_name("Lista kiegészítve a veszélyeztetés okaival");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setDatumFormatumAllColumns(Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setParameterek(new SqlParameter[] { });
            MyMasterPage.setNew_line(1, true);
        }

        /// <summary>
        /// If the session key is missing, Session yields null and ToString throws
        /// NullReferenceException.
        /// </summary>
        private string commandString { get { return Session[Listazas.SESSION_GYAMLISTASQL].ToString(); } }

        /// <summary>
        /// Ten entries per array, aligned by index. The last column, "FNGyamVeszOkai", is the alias
        /// that SQL_EXTENDED gives to the dbo.getGyamVeszOkai result.
        /// </summary>
        private string[] fieldnames = new string[] {"s.sz.", "Intézkedés", "Hat.szám", "Ellátásban részesülő",
            "Születési idő", "Anyja neve", "Cím", "Kezdete", "Döntés", "Veszélyeztetés okai"};
        private string[] fields = new string[] { "rank", "EllatasJogcim", "Hatarozatszam", "UgyfelNev",
           "SzulIdo", "AnyjaNeve", "Cim", "Kezdete", "Dontes", "FNGyamVeszOkai" };
        private int[] fieldwidths = new int[] { 29,
            45,25,45,51,20,20,20,20,20
        };
    }
}
