/*
 * Sets up the ReportMaster page for a six-column listing titled "Névsor", whose SQL is taken from
 * session and which uses no SQL parameters.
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
    public class Nevsor : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;
            MyMasterPage.setTitle_name("Névsor");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setDatumFormatumAllColumns( Fuggvenyek.Constants.DateFormat.LONGFORMAT);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setDatumFormatumAllColumns(Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setParameterek(new SqlParameter[] { });
            MyMasterPage.setNew_line(1, true);
        }

        /// <summary>
        /// Throws NullReferenceException if the session key is absent, because the Session indexer
        /// then returns null.
        /// </summary>
        private string commandString { get { return Session[Listazas.SESSION_GYAMLISTASQL].ToString(); } }

        /// <summary>
        /// Header, column name and width match by position, six entries each. Every fields entry
        /// must be a column name returned by the session query.
        /// </summary>
        private string[] fieldnames = new string[] {"s.sz.", "Intézkedés", "Ellátásban részesülő", "Születési idő", "Anyja neve", "Cím"};
        private string[] fields = new string[] { "rank", "EllatasJogcim", "UgyfelNev", "SzulIdo", "AnyjaNeve","Cim" };
        private int[] fieldwidths = new int[] { 12,
            29,45,25,45,51
        };
    }
}
