/*
 * Builds the "Átadó jegyzék csoportos utaláshoz" report page by feeding stored query settings into
 * the ReportMaster master page. Page_Load first calls setParameters, which loads a
 * JarasEgyszeruRptParam from Store and fills the report SQL, its parameters, the summary command
 * and the office head's name. Page_Load then runs the summary query and picks a nine- or
 * ten-column layout from the SQL text. It then passes the columns, formats, grouping, totals and
 * query to the master page, and fills the total and signature labels.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using kozszolgalati.pages.reg;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class JarasEgyszeruRpt : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// Column headers; fields, fieldwidths, sort_type and each row of fieldsgroup are indexed
        /// in parallel and must all be the same length (ten here). Later calls such as setNew_line
        /// and setNumberFormat address columns by these indexes.
        /// </summary>
        private string[] fieldnames =
            { " ", "Ellátás", " ", "Összeg felvételére jogosult", "Számlaszám", "Esedékes", "Kifizetendő", "Cím", "Adószám", "Közlemény" };

        private string[] fields =
            { "dbname", "EllFormaTeljesNev", "rank", "CimzettNev", "CimzettSzamlaSzam", "EsedekesDatum", "Kifizetendo", "UtalasCim", "Adoszam", "Kozlemeny" };

        private int[] fieldwidths =
            { 150, 150, 10, 80, 60, 30, 40, 100, 40, 100 };

        /// <summary>
        /// Only index 6, the Kifizetendo amount column, sorts descending.
        /// </summary>
        private int[] sort_type =
            { Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING,
                Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING, Constants.SortColumns.DESCENDING, Constants.SortColumns.ASCENDING,
                Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING};

        /// <summary>
        /// Values in the first row lie in 0–2, the same range as the three-entry fieldsgroupStyle
        /// and rowsStyleHeadOrData arrays.
        /// </summary>
        private int[,] fieldsgroup =
        {{ 0, 1, 2, 2, 2, 2, 2, 2, 2, 2 },
         { 1, 1, 1, 1, 0, 0, 0, 0, 0, 0 }};

        private string[] fieldsgroupStyle =
            { "background-color:#E3E3E3;font-weight:bold;", "background-color:#E3E3E3;font-weight:bold;", "" };
        private int[] rowsStyleHeadOrData =
            { 2, 3, 0 };

        /// <summary>
        /// Stays empty when Store returns no parameters; an empty string still passes the null
        /// check in Page_Load and selects the nine-column layout.
        /// </summary>
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        private SqlCommand reportSummary = null;

        private string hivatalVezeto = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;

            // Must run first: it sets reportSummary, commandString and hivatalVezeto, which every
            // later step reads.
            setParameters();

            DataRow rowSummary = DBFuncs.getValueFromSql<DataTable>(reportSummary.CommandText).Rows[0];

            // When the report SQL has no Kozlemeny column alias, the Kozlemeny column is dropped
            // from every parallel array so the layout matches the query. The first header also
            // changes from blank to "Település" and the third to "Sorszám".
            if (commandString != null
                && commandString.IndexOf("AS Kozlemeny") < 0)
            {
                fieldnames =
                    new string[] { "Település ", "Ellátás", "Sorszám", "Összeg felvételére jogosult", "Számlaszám", "Esedékes", "Kifizetendő", "Cím", "Adószám" };
                fields =
                    new string[] { "dbname", "EllFormaTeljesNev", "rank", "CimzettNev", "CimzettSzamlaSzam", "EsedekesDatum", "Kifizetendo", "UtalasCim", "Adoszam" };
                fieldwidths = new int[] { 150, 150, 10, 80, 60, 30, 40, 100, 40 };
                fieldsgroup =
                    new int[,]
                    {{ 0, 1, 2, 2, 2, 2, 2, 2, 2 },
                        { 1, 1, 1, 1, 0, 0, 0, 0, 0 }};
                sort_type =
                    new int[] { Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING,
                        Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING,
                        Constants.SortColumns.DESCENDING, Constants.SortColumns.ASCENDING, Constants.SortColumns.ASCENDING};
            }

            string telepules = Reg.getCurrentReg(Page).getLocation_name();
            LiteralHivatalVezeto.Text = getHivatalVezeto(hivatalVezeto, telepules);

            MyMasterPage.setTitle_name("Átadó jegyzék csoportos utaláshoz");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, sort_type, fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData, null);

            MyMasterPage.setDatumFormatumAllColumns(Constants.DateFormat.SHORT);

            // Index 7 is the UtalasCim (address) column.
            MyMasterPage.setNew_line(7, true);
            // Index 9 (Kozlemeny) exists only in the ten-column layout, so this second setNew_line
            // call is skipped for the nine-column one.
            if (fieldnames.Length > 9)
            {
                MyMasterPage.setNew_line(9, true);
            }
            // Index 6 is Kifizetendo, the amount column, in both layouts.
            MyMasterPage.setNumberFormat(6, ReportMaster.NumberFormatType.DOUBLEFT);

            // One summary definition: an "Összesen:" caption followed by an entry naming the
            // Kifizetendo field.
            MyMasterPage.Summarys = new ReportMaster.SummaryData[] {
                new ReportMaster.SummaryData(2, 2, new ReportMaster.SummaryType[] {
                    new ReportMaster.SummaryType(null, "Összesen:", true),
                    new ReportMaster.SummaryType("Kifizetendo", null, true)
                })
            };

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);

            MyMasterPage.setSeparate_group(0, 5);
            MyMasterPage.setSeparate_group(2, 2);

            // Orders by the first four fields, matching the grouping columns of the layout.
            MyMasterPage.setOrderBy("dbname, EllFormaTeljesNev, rank, CimzettNev");

            // The summary query's first row must supply the columns fo, osszeg and alairasok.
            Labelsummary.Text = "Összesen:   " + rowSummary["fo"].ToString() + " fő;   " + rowSummary["osszeg"].ToString().SeparateNumber("# ### ### ### ##0") + " Ft.";
            Labelalairasok.Text = rowSummary["alairasok"].ToString();
        }

        /// <summary>
        /// Reads the parameters stored for the current module ID; if none are found, the fields
        /// keep their initial values.
        /// </summary>
        private void setParameters(int tagtip = 1)
        {
            var reportParams = Store.getReportParams<JarasEgyszeruRptParam>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (reportParams != null)
            {
                commandString = reportParams.ReportSql.CommandText;
                commandParameters = ReportMaster.copyParam(reportParams.ReportSql.Parameters);
                reportSummary = reportParams.ReportSummary;
                hivatalVezeto = reportParams.HivatalVezeto;
            }

            string telepules = Reg.getCurrentReg(Page).getLocation_name();
            // Shown only for these two location names, compared in upper case.
            LabelSummary2.Visible = new string[] { "MAGYARFALU", "HBMKH" }.Contains(telepules.ToUpper());
            // Appends with +=, so any text the label already holds stays in front of the place and
            // date.
            LabelSummary2.Text += string.Format("{0}, {1}.", Reg.getCurrentReg(Page).getJarasTelepules(), DateTime.Now.GetLongDateHU());
        }

        /// <summary>
        /// Returns an HTML fragment: 25 non-breaking spaces, the name, then the title
        /// ("Osztályvezető" for HBMKH, otherwise "Járási hivatalvezető"). A null or empty name
        /// gives an empty string.
        /// </summary>
        public static string getHivatalVezeto(string hivatalVezeto, string location)
        {
            if (!string.IsNullOrEmpty(hivatalVezeto))
            {
                string space = "";
                string nev = "Járási hivatalvezető";

                if (location.ToUpper().Equals("HBMKH"))
                {
                    nev = "Osztályvezető";
                }

                for (int x = 0; x < 25; x++)
                    space += "&nbsp;";

                return string.Format(@"
                    <div style='font-size:10px;'>
                    {0} {1}</div>", space + hivatalVezeto, nev);
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Read-only carrier for the report command, summary command and office head name, stored under
    /// the module ID and read back by setParameters. Note the constructor's argument order: report
    /// SQL, name, then summary command.
    /// </summary>
    public class JarasEgyszeruRptParam
    {
        private SqlCommand reportSql;
        private SqlCommand reportSummary;
        private string hivatalVezeto;

        public JarasEgyszeruRptParam(SqlCommand ReportSql, string HivatalVezeto, SqlCommand ReportSummary)
        {
            reportSql = ReportSql;
            reportSummary = ReportSummary;
            hivatalVezeto = HivatalVezeto;
        }

        public string HivatalVezeto { get { return hivatalVezeto; } }
        public SqlCommand ReportSql { get { return reportSql; } }
        public SqlCommand ReportSummary { get { return reportSummary; } }
    }

}
