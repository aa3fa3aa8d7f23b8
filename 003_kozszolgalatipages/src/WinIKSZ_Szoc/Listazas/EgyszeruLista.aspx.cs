/*
 * Lets the user pick a year and month, then opens the VedettKor report in a popup. It hands that
 * report an extra SQL condition through the report-parameter store, keyed by the statistics module
 * ID.
 */
using kozszolgalati.pages.Szoc;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class EgyszeruLista : System.Web.UI.Page
    {
        WinIKSZ MyMasterPage = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null) MyMasterPage = (WinIKSZ)Master;
            MyMasterPage.initLeszarmazottData(false);
        }

        protected void PrintButton_Click(object sender, EventArgs e)
        {
            // Builds the fragment that VedettKor appends to its WHERE clause. The month is
            // zero-padded, so year 2024 and month 3 give " AND
            // dbo.nyugdijkor(SzulIdo)>'2024.03.01' ".
            string parameters = string.Format(" AND dbo.nyugdijkor(SzulIdo)>'{0}.{1}.01' ", DateYearAndMonthControl.Year, DateYearAndMonthControl.Month > 9 ? DateYearAndMonthControl.Month.ToString() : "0" + DateYearAndMonthControl.Month.ToString());
            Store.storeReportParams<string>(this, "", WebIKSZ.getModulIDStat().ToString(), parameters);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, @"../../../../pages/WinIKSZ_Szoc/report/VedettKor.aspx?MODAL=1", 1000, 670, '1', '0', '0');
        }
    }
}
