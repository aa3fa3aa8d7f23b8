using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The data supply to the guardianship authority that EgyszeruListaEv prints for the year it stores: the
    /// children turning 7 or 14 in that year while a placement (guardianship database) or a benefit of form 1101
    /// or 1201 (otherwise) is in force, as the list page exports them.
    /// </summary>
    public class AdatszolgGyamhat : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel: column header, result column, width and sort type share one index.
        /// </summary>
        private string[] fieldnames = { "Vezetéknév", "Utónév", "Adószám", "Anyja vezetékneve", "Anyja utóneve", "Születési idő", "Születési hely" };
        private string[] fields = { "Vez_Nev", "Uto_Nev", "Adoszam", "AnyjaVezNev", "AnyjaUtoNev", "SzulIdo", "TelepulesNev" };
        private int[] fieldwidths = { 30, 30, 25, 30, 30, 22, 30 };
        private int[] fieldsortype = { 1, 1, 1, 1, 1, 1, 1 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);

            string year = Store.getReportParams<string>(this, "", WebIKSZ.getModulIDStat().ToString());
            MyMasterPage.setTitle_name(year == null ? "Adatszolgáltatás a gyámhatóságnak" : string.Format("Adatszolgáltatás a gyámhatóságnak {0}", year));

            // As on the other report pages, the query is built on the first load only.
            if (!IsPostBack && year != null)
            {
                setParameters(year);
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("Vez_Nev,Uto_Nev,SzulIdo,AnyjaVezNev,AnyjaUtoNev");
        }

        private void setParameters(string year)
        {
            bool jarasugyHasznalat = false;
            try
            {
                // As the list page: DBTipus 1 lists the placements, otherwise the benefits.
                jarasugyHasznalat = DBFuncs.getValueFromSql<int>(@"SELECT ParamInt FROM DBParams WHERE ParamName LIKE 'DBTipus'", null, "ParamInt", false, null, 300000) == 1;
            }
            catch (Exception)
            {
                jarasugyHasznalat = false;
            }
            int ev;
            // A year that is not a number gives 0, which matches no row (as on the list page).
            int.TryParse(year, out ev);
            commandString = string.Format(@"SELECT DISTINCT Vez_Nev,Uto_Nev,Adoszam,AnyjaVezNev,AnyjaUtoNev,convert(VARCHAR(10),SzulIdo,102) AS SzulIdo, ct.TelepulesNev
                    FROM {0} F
                    LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN CimTelepules ct ON SzulHely = ct.TelepulesID
                    WHERE U.Aktiv=1 {3} AND (
                    DATEADD(year,7,SzulIdo) BETWEEN {1} AND ISNULL({2},'2999.12.31')
                        OR
                    DATEADD(year,14,SzulIdo) BETWEEN {1} AND ISNULL({2},'2999.12.31')
                    ) AND (YEAR(DATEADD(year,7,SzulIdo))=@Ev OR YEAR(DATEADD(year,14,SzulIdo))=@Ev)",
                    jarasugyHasznalat ? "GyHivNevelesbeVettMain" : "ellfelvetel",
                    jarasugyHasznalat ? "HatJogero" : "FolyositasDatum",
                    jarasugyHasznalat ? "MegszKelte" : "MegszunesDatuma",
                    jarasugyHasznalat ? "" : " AND ELLFORMAID IN (1201,1101) ");
            commandParameters = new SqlParameter[] { new SqlParameter("@Ev", SqlDbType.Int) { Value = ev } };
        }
    }
}
