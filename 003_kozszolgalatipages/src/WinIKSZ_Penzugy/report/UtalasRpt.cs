using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// The common part of the cash, post and bank transfer lists that the transfer pages
    /// (EgyszeruUtalas*, OsszevontUtalas*) open: each of them stores the list query as an
    /// SqlCommand and the totals (fo, osszeg, alairasok) as another, under the current module.
    /// </summary>
    public class UtalasRpt : Page
    {
        protected ReportMaster MyMasterPage;

        protected string commandString = "";
        protected SqlParameter[] commandParameters = null;

        protected Label Labelsummary;
        protected Label Labelalairasok;

        /// <summary>
        /// The twelve denomination columns of the cash lists, as the queries name them.
        /// </summary>
        protected static readonly string[] cimletFields =
            { "C20000", "C10000", "C5000", "C2000", "C1000", "C500", "C200", "C100", "C50", "C20", "C10", "C5" };
        protected static readonly string[] cimletNames =
            { "20000", "10000", "5000", "2000", "1000", "500", "200", "100", "50", "20", "10", "5" };

        /// <summary>
        /// Reads the list query that the opener stored. With nothing stored the command stays
        /// empty, and the master shows an empty list.
        /// </summary>
        protected void setParameters()
        {
            MyMasterPage = (ReportMaster)this.Page.Master;

            SqlCommand param = Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (param != null)
            {
                commandString = param.CommandText;
                commandParameters = ReportMaster.copyParam(param.Parameters);
            }
        }

        /// <summary>
        /// Hands the master the title, the columns and the stored query. Row 0 of fieldsgroup gives
        /// each column's group level (null for a flat list); every level but the last is shaded.
        /// </summary>
        protected void setReport(string title, string[] fieldnames, string[] fields, int[] fieldwidths, int[,] fieldsgroup, string orderBy)
        {
            MyMasterPage.setTitle_name(title);
            if (fieldsgroup == null)
            {
                MyMasterPage.setField(fieldnames, fields, fieldwidths);
            }
            else
            {
                int szintek = Enumerable.Range(0, fieldsgroup.GetLength(1)).Max(i => fieldsgroup[0, i]) + 1;
                string[] fieldsgroupStyle = new string[szintek];
                int[] rowsStyleHeadOrData = new int[szintek];
                for (int i = 0; i < szintek - 1; i++)
                {
                    fieldsgroupStyle[i] = "background-color:#E3E3E3;font-weight:bold;";
                    rowsStyleHeadOrData[i] = 3;
                }
                fieldsgroupStyle[szintek - 1] = "";
                MyMasterPage.setField(fieldnames, fields, fieldwidths, null, fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData);
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy(orderBy);
        }

        /// <summary>
        /// The head count, the total and the signatures from the totals query that the opener
        /// stored; with nothing stored the labels stay empty.
        /// </summary>
        protected void setSummary()
        {
            SqlCommand summary = Store.getReportSummary<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (summary != null)
            {
                DataRow dR = DBFuncs.getValueFromSql<DataTable>(summary.CommandText).Rows[0];
                Labelsummary.Text = "Összesen:   " + dR["fo"].ToString() + " fő;   " + dR["osszeg"].ToString().SeparateNumber("# ### ### ### ##0") + " Ft.";
                Labelalairasok.Text = dR["alairasok"].ToString();
            }
        }
    }
}
