/*
 * Sets up the shared ReportMaster page for a nine-column listing titled "Kezdeményezések". The SQL
 * text comes from session, no SQL parameters are used, and every column gets the short date
 * format.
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
    public class Kezd : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;
            MyMasterPage.setTitle_name("Kezdeményezések");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(new SqlParameter[] { });
            MyMasterPage.setDatumFormatumAllColumns(Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setNew_line(1, true);
        }

        /// <summary>
        /// Session returns null for a missing key, so if SESSION_GYAMLISTASQL was never stored,
        /// ToString throws NullReferenceException.
        /// </summary>
        private string commandString { get { return Session[Listazas.SESSION_GYAMLISTASQL].ToString(); } }

        /// <summary>
        /// The three arrays line up by index: header i, query column fields[i], width
        /// fieldwidths[i], with nine entries each. The "&lt;br/&gt;" in a header splits it over two
        /// lines.
        /// </summary>
        private string[] fieldnames = new string[] { " ", "Intézkedés", "Ellátásban részesülő", "Születési idő",
            "Iktatószám<br/>Beadás dátuma", "Cím", "Anyja neve", "Állapot", "Kérelmező" };
        private string[] fields = new string[] { "rank", "EllatasJogcim", "UgyfelNev", "SzulIdo",
                "Ugyiratszam", "Cim", "AnyjaNeve", "AllapotNev", "Kerelmezo" };
        private int[] fieldwidths = new int[] { 10,
            29,29,29,29,29,29,29,29
        };
    }
}
