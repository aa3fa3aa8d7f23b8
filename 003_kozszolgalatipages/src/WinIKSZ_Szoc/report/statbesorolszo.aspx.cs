/*
 * Builds a report of pause reasons with their statistical classification, maps the single-letter
 * codes to readable descriptions and flags reasons that are not classified. setParameters fills
 * commandString. Page_Load then passes it, together with the column and grouping arrays, to the
 * ReportMaster, which orders the rows by NR. The query takes no SQL parameters.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;
using static Fuggvenyek.Constants;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class StatBesorolSzunOK : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyMasterPage = (ReportMaster)Page.Master;

            MyMasterPage.setTitle_name("Szünetelés okok besorolása");

            // paraméterek beolvasása
            setParameters();

            MyMasterPage.setField(fieldnames, fields, fieldwidths, null, this.fieldsgroup, this.fieldsgroupStyle, this.rowsStyleHeadOrData);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setSeparate_group(0, 3);
            MyMasterPage.setOrderBy("NR");
        }

        private void setParameters(int tagtip = 1)
        {
            // A reason counts as unclassified when StatBesorolas is NULL, empty or only spaces. In
            // ROW_NUMBER, the '' versus '1' key puts those rows first, and the rest are ordered by
            // code and then by reason. A code other than the five listed leaves Besorolas NULL.
            // The WHERE keeps reasons tied to no service form, plus those whose form appears in
            // EllJogcimBesorolas for the database type inserted at {0}.
            commandString = String.Format(@"SELECT ROW_NUMBER( ) OVER (ORDER BY CASE WHEN LEN(RTRIM(ISNULL(StatBesorolas,'')))=0 THEN '' ELSE '1' END, StatBesorolas ,SzunetOka) AS NR
                , CASE WHEN LEN(RTRIM(ISNULL(StatBesorolas,'')))=0 THEN '{1}' ELSE '' END + SzunetOka + CASE WHEN LEN(RTRIM(ISNULL(StatBesorolas,'')))=0 THEN '{2}' ELSE '' END AS SzunetOka
                ,CASE WHEN LEN(RTRIM(ISNULL(StatBesorolas,'')))=0 THEN '{1}Nincs besorolva{2}'
                    WHEN StatBesorolas='C' THEN 'Közfoglalkoztatásban részt vett'
                    WHEN StatBesorolas='P' THEN 'Közfoglalkoztatás: Munkaerő-piaci programban részt vett'
                    WHEN StatBesorolas='K' THEN 'Közfoglalkoztatás: Képzésben részt vett'
                    WHEN StatBesorolas='S' THEN 'Közfoglalkoztatás: Keresőtevékenységben részt vett'
                    WHEN StatBesorolas='O' THEN 'Közfoglalkoztatás: Közérdekű önkéntes tevékenységben részt vett'
                    END AS Besorolas
                FROM EllSzunetOka EO
                WHERE EO.EllformaID IS NULL OR EO.EllformaID IN 
                    (SELECT JB.EllformaID FROM EllJogcimBesorolas JB LEFT OUTER JOIN EllJogcim EF ON JB.JogcimID=EF.JogcimID
                        WHERE EF.DBTipus={0})", Szoc.WinIKSZ.getDBTipusStatic(), "<font style=''color:Maroon;font-weight:bold;''>", "</font>");
        }

        /// <summary>
        /// The three columns line up by index across names, fields and widths. Each fieldsgroup row
        /// has three entries, one per column.
        /// </summary>
        private string[] fieldnames = { "Besorolás", "", "Szünetelés oka" };
        private string[] fields = { "Besorolas", "NR", "SzunetOka" };
        private int[] fieldwidths = { 140, 34, 140 };

        int[,] fieldsgroup = { { 0, 1, 1 }, { 1, 1, 1 } };
        string[] fieldsgroupStyle = { "font-weight:bold;", "" };

        int[] rowsStyleHeadOrData = { 3, 0 };

        private string commandString = "";

        private SqlParameter[] commandParameters = null;
    }
}
