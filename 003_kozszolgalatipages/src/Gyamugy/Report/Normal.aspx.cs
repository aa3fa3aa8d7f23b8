/*
 * Sets up the ReportMaster page for a nine-column listing titled "Egyszerű lista", using SQL from
 * session. Unlike the other lists, it sets the short date format only on two chosen columns.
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
    public class Normal : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;
            MyMasterPage.setTitle_name("Egyszerű lista");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(new SqlParameter[] { });
            // Counted from zero in fields, position 4 is "SzulIdo" and position 7 is "Kezdete", so
            // these are the two columns given short dates.
            MyMasterPage.setDatumFormatum(4, Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setDatumFormatum(7, Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setNew_line(1, true);
        }

        /// <summary>
        /// A missing session key makes Session return null, and ToString then throws.
        /// </summary>
        private string commandString { get { return Session[Listazas.SESSION_GYAMLISTASQL].ToString(); } }

        /// <summary>
        /// Nine headers, nine query columns and nine widths, matched by position; "&lt;br/&gt;"
        /// breaks a header onto two lines.
        /// </summary>
        private string[] fieldnames = new string[] { "s.sz.", "Intézkedés", "Határozatszám", "Ellátásban<br/>részesülő", 
            "Születési<br/>idő", "Anyja<br/>neve","Cím", "Kezdete", "Döntés"};
        private string[] fields = new string[] { 
            "rank", "EllatasJogcim", "Hatarozatszam", "UgyfelNev", "SzulIdo", "AnyjaNeve","Cim", "Kezdete", "Dontes" };
        private int[] fieldwidths = new int[] { 10,
            30,30,30,30,30,30,30,30
        };
    }
}
