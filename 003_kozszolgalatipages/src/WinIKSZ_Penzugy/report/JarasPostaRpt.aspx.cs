/*
 * Renders a district transfer list for postal payment through the ReportMaster master page. It
 * uses a report query, its parameters, a summary query and an office-head value that were stored
 * under the current module ID. Page_Load first calls setParameters to load those values, then runs
 * the summary query and reads its first row. It then picks one of four column layouts by searching
 * the report SQL text. The chosen arrays and column indexes go to the master along with the query,
 * grouping and ordering, and the summary row fills the totals and signature labels.
 */
using System;
using System.Linq;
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
using kozszolgalati.pages.reg;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public class JarasPostaRpt : Page
    {
        private ReportMaster MyMasterPage;
        /// <summary>
        /// This is the ten-column default layout, which stays only when the report SQL contains
        /// both the case-number and the notice column. Each row of fieldsgroup has one entry per
        /// column, and the first row's values 0 to 2 line up with the three fieldsgroupStyle
        /// entries.
        /// </summary>
        private string[] fieldnames = { " ", "Ellátás", " ", "Összeg felvételére jogosult", "Ügyiratszám", "Esedékes", "Cím", "Adószám", "Kifizetendő", "Közlemény" };
        private string[] fields = { "dbname", "EllFormaTeljesNev", "rank", "CimzettNev", "FelvUgyiratszam", "EsedekesDatum", "UtalasCim", "Adoszam", "Kifizetendo", "Kozlemeny" };
        private int[] fieldwidths = { 150, 150, 10, 90, 60, 40, 100, 60, 40, 100 };
        private int[,] fieldsgroup = { { 0, 1, 2, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0, 0 } };
        private string[] fieldsgroupStyle = { "background-color:#E3E3E3;font-weight:bold;", "background-color:#E3E3E3;font-weight:bold;", "" };
        private int[] rowsStyleHeadOrData = { 2, 3, 0 };

        private string commandString = "";
        private SqlParameter[] commandParameters = null;
        private SqlCommand reportSummary = null;
        private string hivatalVezeto = null;

        protected Label Labelsummary;

        protected Label LabelSummary2;
        protected Label Labelalairasok;
        protected Literal LiteralHivatalVezeto;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)this.Page.Master;

            // This must run before the summary query, because reportSummary stays null until
            // setParameters copies it from the stored parameters.
            setParameters();



            DataTable dt = DBFuncs.getValueFromSql<DataTable>(reportSummary.CommandText);
            DataRow dR = dt.Rows[0];

            // utalasCint is true when the case-number column is present, which pushes every later
            // column one index to the right; utalasCimHsz is true only when the notice column is
            // present.
            bool utalasCint = true;
            bool utalasCimHsz = true;

            if (commandString != null)
            {
                // Both checks are case-sensitive substring searches on the SQL text. Without the
                // case number the layout has 8 columns (no notice) or 9 (with notice); with the
                // case number but no notice it has 9; with both, the ten-column defaults stay. An
                // empty command text falls into the eight-column case.
                if (commandString.IndexOf(",FelvUgyiratSzam") < 0)
                {
                    utalasCint = false;
                    if (commandString.IndexOf("AS Kozlemeny") < 0)
                    {
                        fieldnames = new string[] { "Település ", "Ellátás", "Ssz.", "Összeg felvételére jogosult", "Esedékes", "Cím", "Adószám", "Kifizetendő" };
                        fields = new string[] { "dbname", "EllFormaTeljesNev", "rank", "CimzettNev", "EsedekesDatum", "UtalasCim", "Adoszam", "Kifizetendo" };
                        fieldwidths = new int[] { 150, 150, 10, 90, 40, 100, 40, 40 };
                        fieldsgroup = new int[,] { { 0, 1, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0 } };
                        utalasCimHsz = false;
                    }
                    else
                    {
                        fieldnames = new string[] { "Település ", "Ellátás", "Ssz.", "Összeg felvételére jogosult", "Esedékes", "Cím", "Adószám", "Kifizetendő", "Közlemény" };
                        fields = new string[] { "dbname", "EllFormaTeljesNev", "rank", "CimzettNev", "EsedekesDatum", "UtalasCim", "Adoszam", "Kifizetendo", "Kozlemeny" };
                        fieldwidths = new int[] { 150, 150, 10, 90, 40, 100, 40, 40, 100 };
                        fieldsgroup = new int[,] { { 0, 1, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0 } };
                    }
                }
                else if (commandString.IndexOf("AS Kozlemeny") < 0)
                {
                    fieldnames = new string[] { "Település ", "Ellátás", "Ssz.", "Összeg felvételére jogosult", "Ügyiratszám", "Esedékes", "Cím", "Adószám", "Kifizetendő" };
                    fields = new string[] { "dbname", "EllFormaTeljesNev", "rank", "CimzettNev", "FelvUgyiratszam", "EsedekesDatum", "UtalasCim", "Adoszam", "Kifizetendo" };
                    fieldwidths = new int[] { 150, 150, 10, 90, 60, 40, 100, 60, 40 };
                    fieldsgroup = new int[,] { { 0, 1, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0 } };
                    utalasCimHsz = false;
                }
            }

            string hVezeto = Reg.getCurrentReg(this.Page).getLocation_name();
            LiteralHivatalVezeto.Text = JarasEgyszeruRpt.getHivatalVezeto(hivatalVezeto, hVezeto);
            MyMasterPage.setTitle_name("Átadó jegyzék postai utaláshoz");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, null, rowsStyleHeadOrData: rowsStyleHeadOrData, fieldsgroup: fieldsgroup, fieldsgroupStyle: fieldsgroupStyle);
            MyMasterPage.setDatumFormatumAllColumns(DateFormat.SHORT);

            // Index 6 or 5 is UtalasCim, 9 or 8 is Kozlemeny (set only when that column exists)
            // and 8 or 7 is Kifizetendo. For example, in the nine-column layout without a case
            // number, UtalasCim is at 5, Kifizetendo at 7 and Kozlemeny at 8.
            MyMasterPage.setNew_line((utalasCint ? 6 : 5), true);
            if (utalasCimHsz)
            {
                MyMasterPage.setNew_line((utalasCint ? 9 : 8), true);
            }
            MyMasterPage.setNumberFormat((utalasCint ? 8 : 7), ReportMaster.NumberFormatType.DOUBLEFT);

            MyMasterPage.Summarys = new ReportMaster.SummaryData[]
            {
                new ReportMaster.SummaryData(2, 2,
                    new ReportMaster.SummaryType[]
                    {
                        new ReportMaster.SummaryType(null, "Összesen:", true)
                        ,new ReportMaster.SummaryType("Kifizetendo", null, true)
                    }
                )
            };

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);

            MyMasterPage.setSeparate_group(0, 5);
            MyMasterPage.setSeparate_group(2, 2);

            // The ordering follows the first four columns, which are the ones marked 1 in the
            // second row of fieldsgroup.
            MyMasterPage.setOrderBy("dbname, EllFormaTeljesNev, rank, CimzettNev");


            // The summary row must provide fo, osszeg and alairasok columns; osszeg goes through
            // SeparateNumber with a digit-grouping mask before the Ft suffix is added.
            Labelsummary.Text = "Összesen:   " + dR["fo"].ToString() + " fő;   " + dR["osszeg"].ToString().SeparateNumber("# ### ### ### ##0") + " Ft.";

            Labelalairasok.Text = dR["alairasok"].ToString();
        }

        private void setParameters(int tagtip = 1)
        {
            // Stored parameters are looked up by the current module ID; when none are found, every
            // field keeps its initial value.
            JarasEgyszeruRptParam param = Store.getReportParams<JarasEgyszeruRptParam>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (param != null)
            {
                commandString = param.ReportSql.CommandText;
                commandParameters = ReportMaster.copyParam(param.ReportSql.Parameters);
                this.reportSummary = param.ReportSummary;
                hivatalVezeto = param.HivatalVezeto;
            }

            string location = Reg.getCurrentReg(this.Page).getLocation_name();

            // The label is shown only for the two listed locations, and ToUpper makes the match
            // case-insensitive.
            LabelSummary2.Visible = new string[] { "MAGYARFALU", "VALNORIA" }.Contains(location.ToUpper());

            // This appends to whatever text the label already has, adding the district town and
            // today's long Hungarian date in the form "town, date.".
            LabelSummary2.Text += string.Format("{0}, {1}.", Reg.getCurrentReg(this.Page).getJarasTelepules(), DateTime.Now.GetLongDateHU());
        }
    }
}
