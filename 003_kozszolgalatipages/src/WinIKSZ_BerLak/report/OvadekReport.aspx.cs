using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the deposits required of the lettings with their payments, as the deposit page
    /// (BerlakOvadek) filtered them.
    /// </summary>
    public class OvadekReport : BerLakReport
    {
        public OvadekReport()
            : base("Óvadékok",
                new string[] { "Bérlő", "Cím", "Bérbeadás", "Jogcím", "Befizetési határidő", "Előírt óvadék", "Befizetett", "Hátralék", "Visszafizetendő", "Fizetés módja" },
                new string[] { "UgyfelNev", "Cim", "BerlesDatum", "Jogcim", "BefizetesHatarido", "Osszeg", "Befizetett", "Hatralek", "Visszafizetendo", "Fizetesmod" },
                new int[] { 50, 60, 30, 30, 30, 30, 30, 30, 30, 30 }, orderBy: "UgyfelNev", datumOszlopok: new int[] { 2, 4 })
        {
        }

        protected override void setParameters()
        {
            // The deposit page stores its grid's filtered query (without ORDER BY) and the debt
            // filter's value; the query already holds that filter, so it is used as it stands.
            object[] o = Store.getReportParams<object[]>(this, "", WebIKSZ.getModulIDStat().ToString());
            SqlCommand param = o == null ? null : (SqlCommand)o[0];
            if (param != null)
            {
                commandString = param.CommandText;
                commandParameters = ReportMaster.copyParam(param.Parameters);
            }
        }
    }
}
