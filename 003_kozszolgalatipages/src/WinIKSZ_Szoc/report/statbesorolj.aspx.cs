/*
 * Builds a report listing care-type entitlements with their statistical classification, and
 * highlights entitlements that have none. Page_Load takes the master page and has setParameters
 * compose the SQL text. It then passes the column arrays, grouping arrays, query and NR ordering
 * to the ReportMaster. No SQL parameters are used, so commandParameters stays null.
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
    public partial class StatBesorolJogcim : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast requires the page to be hosted in a ReportMaster; any other master page
            // throws InvalidCastException here.
            this.MyMasterPage = (ReportMaster)Page.Master;

            MyMasterPage.setTitle_name("Jogcímek besorolása");

            // paraméterek beolvasása
            setParameters();

            MyMasterPage.setField(fieldnames, fields, fieldwidths, null, this.fieldsgroup, this.fieldsgroupStyle, this.rowsStyleHeadOrData);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setSeparate_group(0, 5);
            MyMasterPage.setSeparate_group(1, 3);
            MyMasterPage.setOrderBy("NR");
        }

        private void setParameters(int tagtip = 1)
        {
            // In the format call, {0} is the database type written straight into the SQL text, and
            // {1} and {2} wrap unclassified names and the placeholder label in highlight markup.
            // The markup's single quotes are doubled so they survive inside the SQL literal.
            // Unclassified rows have a NULL Besorolas, which SQL Server sorts first within each
            // form in the ROW_NUMBER order. A missing JogcimTeljesNev falls back to Jogcim.
            commandString = String.Format(@"SELECT ROW_NUMBER( ) OVER (ORDER BY FO.EllForma,BS.Besorolas,EJ.JogcimTeljesNev) AS NR
                    ,FO.EllForma
                    , CASE WHEN BS.Besorolas IS NULL THEN '{1}' ELSE '' END + ISNULL(EJ.JogcimTeljesNev,EJ.Jogcim) + CASE WHEN BS.Besorolas IS NULL THEN '{2}' ELSE '' END AS Jogcim
                    , ISNULL(BS.Besorolas,'{1}Nincs besorolva{2}') AS Besorolas 
                FROM EllJogcim EJ
                LEFT OUTER JOIN EllJogcimBesorolas EB ON EJ.JogcimID=EB.JogcimID
                LEFT OUTER JOIN EllBesorolas BS ON BS.BesorolasID=EB.BesorolasID
                LEFT OUTER JOIN EllForma FO ON FO.EllFormaID=EJ.EllFormaID
                WHERE EJ.EllformaID IN (SELECT JB.EllformaID FROM EllJogcimBesorolas JB LEFT OUTER JOIN EllJogcim EF ON JB.JogcimID=EF.JogcimID
                                        WHERE EF.DBTipus={0})
                    AND EJ.DBTipus={0}", Szoc.WinIKSZ.getDBTipusStatic(), "<font style=''color:Maroon;font-weight:bold;''>", "</font>");
        }

        /// <summary>
        /// The four header names, field names and widths line up by index, and the NR column has an
        /// empty header. Each fieldsgroup row also has four entries, one per column.
        /// </summary>
        private string[] fieldnames = { "Ellátás", "Statisztikai besorolás", "", "Jogcím" };
        private string[] fields = { "EllForma", "Besorolas", "NR", "Jogcim" };
        private int[] fieldwidths = { 140, 140, 34, 140};

        int[,] fieldsgroup = { { 0, 1, 2, 2 }, { 1, 1, 1, 1 } };
        string[] fieldsgroupStyle = { "background-color:#E3E3E3;font-weight:bold;", "font-weight:bold;font-style:italic;", "" };

        int[] rowsStyleHeadOrData = { 2, 3, 0 };

        private string commandString = "";

        private SqlParameter[] commandParameters = null;
    }
}
