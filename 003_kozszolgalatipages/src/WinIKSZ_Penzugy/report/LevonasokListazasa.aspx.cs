/*
 * Lists deductions through the ReportMaster master page, using a report command and a summary
 * command that were stored under the current module ID. Page_Load runs the summary query and sets
 * the column layout. On the first request it copies the stored query text and parameters into
 * fields, then passes them to the master, ordered by deduction title and client name. The summary
 * amount fills Labelsummary.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Fuggvenyek;
using static Fuggvenyek.Constants;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public class LevonasokListazasaRpt : Page
    {
        private ReportMaster MyMasterPage;
        /// <summary>
        /// Each header stacks up to three captions with &lt;br/&gt;. The six headers line up with
        /// the six fields and six widths, and the empty caption belongs to rank.
        /// </summary>
        private string[] fieldnames = {"Levonás típusa",""
                                      ,"Név<br/>Szülidő<br/>Telefon"
                                      ,"Ügyiratszám<br/>Összeg<br/>Esedékes"
                                      ,"Vevő azonosító<br/>Felhasználási hely azonosító<br/>Fogyasztásmérő azonosító"
                                      ,"Támogatás<br/>Jogcím"};
        private string[] fields = { "LevonasJogcim", "rank", "UgyfelNev", "FelvUgyiratszam", "FogyasztoiSzam", "Ellatas"};
        private int[] fieldwidths = {150,10
                                    ,50
                                    ,40
                                    ,40
                                    ,60};
        private int[,] fieldsgroup = {{0,1,1,1,1,1   },
                                    {1,1,1,0,0,0   } };
        private string[] fieldsgroupStyle = {"background-color:#D9FFFF;font-weight:bold;", "" };
        private int[] rowsStyleHeadOrData = {3,0};

        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected Label Labelsummary;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;

            string commandSummaryString = Store.getReportSummary<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString()).CommandText;


            // riport összesítő információk
            DataTable dt = DBFuncs.getValueFromSql<DataTable>(commandSummaryString);
            DataRow dR = null;
            // dR stays null when the summary query returns nothing or returns no rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                dR = dt.Rows[0];
            }


            MyMasterPage.setTitle_name("Levonások listája");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, null, rowsStyleHeadOrData: rowsStyleHeadOrData, fieldsgroup: fieldsgroup, fieldsgroupStyle: fieldsgroupStyle);
            MyMasterPage.setDatumFormatumAllColumns(DateFormat.SHORT);

            // On a postback setParameters is skipped, so commandString keeps its empty initial
            // value and commandParameters is still null when they reach the master.
            if (!this.IsPostBack)
            {
                setParameters();
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);

            MyMasterPage.setOrderBy("LevonasJogcim,UgyfelNev");


            // Any failure here, such as a null dR or an osszeg that does not parse, is swallowed
            // and leaves the label with its markup text.
            try
            {
                Labelsummary.Text = "Össszesen:   " + Double.Parse(dR["osszeg"].ToString()).ToString() + " Ft.";
            }
            catch (Exception)
            {
            }
        }

        private void setParameters(int tagtip = 1)
        {
            // When no stored command is found, both fields keep their initial values.
            SqlCommand param = Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (param != null)
            {
                commandString = param.CommandText;
                commandParameters = ReportMaster.copyParam(param.Parameters);
            }
        }
    }
}
