/*
 * Takes a year and does one of two things. It can open the AdatszolgGyamhat report in a popup,
 * passing the year through the report-parameter store. Or it can run its own query and download
 * the result as an Excel file. The export query picks its source table and date columns from a
 * database setting read on each export.
 */
using kozszolgalati.pages.Szoc;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.Classes;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class EgyszeruListaEv : System.Web.UI.Page
    {
        WinIKSZ MyMasterPage = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null) MyMasterPage = (WinIKSZ)Master;
            MyMasterPage.initLeszarmazottData(false);
            if (!IsPostBack)
            {
                TextBoxYear.Text = DateTime.Now.Year.ToString();
            }
            // Handlers added in code are not kept between requests, so this runs on every load,
            // postbacks included. Without it, the export click would not be raised.
            ImageButton_ExcelExport.Click += new ImageClickEventHandler(excelExport);
            if(!IsPostBack)
            {
                MyMasterPage.SetControlMax(null,null,null);
            }
        }

        protected void PrintButton_Click(object sender, EventArgs e)
        {
            Store.storeReportParams<string>(this, "", WebIKSZ.getModulIDStat().ToString(), TextBoxYear.Text);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, @"../../../../pages/WinIKSZ_Szoc/report/AdatszolgGyamhat.aspx?MODAL=1", 1000, 670, '1', '0', '0');
        }

        private string setParameters()
        {
            bool jarasugyHasznalat = false;
            try
            {
                // A DBTipus value of 1 switches the query to the first name in each pair below. A
                // missing row or any query error falls back to the second set.
                jarasugyHasznalat = DBFuncs.getValueFromSql<int>(@"SELECT ParamInt FROM DBParams WHERE ParamName LIKE 'DBTipus'", null, "ParamInt", false, null, 300000) == 1;
            }catch(Exception)
            {
                jarasugyHasznalat = false;
            }
            int year;
            // If the text is not a number, year stays 0 and the year test in the query matches no
            // row.
            int.TryParse(TextBoxYear.Text, out year);
            // Lists active clients whose 7th or 14th birthday falls between the record's start and
            // end dates, and whose 7th or 14th birthday is in the given year. A NULL end date
            // counts as 2999.12.31. For example, a client born 2010.05.10 qualifies for year 2024
            // through the 14th birthday.
            string command = string.Format(@"SELECT DISTINCT Vez_Nev,Uto_Nev,Adoszam,AnyjaVezNev,AnyjaUtoNev,convert(VARCHAR(10),SzulIdo,102) AS SzulIdo, ct.TelepulesNev
                    FROM {0} F
                    LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN CimTelepules ct ON SzulHely = ct.TelepulesID
                    WHERE U.Aktiv=1 {4} AND (
                    DATEADD(year,7,SzulIdo) BETWEEN {1} AND ISNULL({2},'2999.12.31')
                        OR
                    DATEADD(year,14,SzulIdo) BETWEEN {1} AND ISNULL({2},'2999.12.31')
                    ) AND (YEAR(DATEADD(year,7,SzulIdo))={3} OR YEAR(DATEADD(year,14,SzulIdo))={3})
                    ORDER BY Vez_Nev,Uto_Nev,SzulIdo,AnyjaVezNev,AnyjaUtoNev", 
                    (jarasugyHasznalat)?"GyHivNevelesbeVettMain":"ellfelvetel",
                    (jarasugyHasznalat)?"HatJogero":"FolyositasDatum",
                    (jarasugyHasznalat)?"MegszKelte":"MegszunesDatuma",
                    year,
                    (jarasugyHasznalat)?"":" AND ELLFORMAID IN (1201,1101) ");
            return command;
        }

        private void excelExport(object sender, ImageClickEventArgs e)
        {
            string command = setParameters();

            string fileName = string.Format("gymhat{0}", MyMasterPage.getUser());

            DataTable datatable1 = DBFuncs.getValueFromSql<DataTable>(command, null, null, null, null, 300000);
            string extartion = "xlsx";            
            if (DropDownListAllTip.SelectedValue.Equals("xls"))
            {
                extartion = "xls";
            }
            // A null table shows a message instead of a download.
            if(datatable1!=null)
            {                
                ExcelFunctions.Sql2Xls(this.Page,datatable1,fileName,"."+extartion,null,hyl,3,"gyktt");                
            }
            else
            {
                MyMasterPage.setLBLMessage(@"Nincs eredmény!", false);
            }
        }
    }
}
