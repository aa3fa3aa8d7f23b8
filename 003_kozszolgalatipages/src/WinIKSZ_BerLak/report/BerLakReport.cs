using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;
using ListParam = kozszolgalati.pages.WinIKSZ_BerLak.Listazas.Listak.ListParam;

namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Shared body of the rental housing reports: each page gives its title, columns and order.
    /// By default the command is the ListParam that Listak stored for the module (the list's SQL
    /// and its WHERE clause); pages opened by other pages read their own stored value instead.
    /// </summary>
    public abstract class BerLakReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The arrays are parallel: column header, result column and width share one index.
        /// datumOszlopok lists the indexes of the columns that the SQL returns as dates.
        /// </summary>
        private readonly string title_name;
        private readonly string[] fieldnames;
        private readonly string[] fields;
        private readonly int[] fieldwidths;
        private readonly string orderBy;
        private readonly int[] datumOszlopok;
        protected string commandString = "";
        protected SqlParameter[] commandParameters = null;

        protected BerLakReport(string title_name, string[] fieldnames, string[] fields, int[] fieldwidths, string orderBy = "rank", int[] datumOszlopok = null)
        {
            this.title_name = title_name;
            this.fieldnames = fieldnames;
            this.fields = fields;
            this.fieldwidths = fieldwidths;
            this.orderBy = orderBy;
            this.datumOszlopok = datumOszlopok ?? new int[0];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name(title_name);
            MyMasterPage.setField(fieldnames, fields, fieldwidths, null);
            foreach (int oszlop in datumOszlopok)
            {
                MyMasterPage.setDatumFormatum(oszlop, Constants.DateFormat.SHORT);
            }

            // The query is built only on the first load; on a postback commandString stays empty
            // and the master page receives that empty string.
            if (!IsPostBack)
            {
                setParameters();
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy(orderBy);
        }

        protected virtual void setParameters()
        {
            commandString = command(Store.getReportParams<ListParam>(this.Page, "", WebIKSZ.getModulIDStat().ToString()));
        }

        /// <summary>
        /// The stored list's SQL with its WHERE clause ("WHERE ..." or empty) on the next line;
        /// nothing stored gives an empty command.
        /// </summary>
        public static string command(ListParam param)
        {
            return param == null ? "" : param.Sql + Environment.NewLine + param.Where;
        }
    }
}
