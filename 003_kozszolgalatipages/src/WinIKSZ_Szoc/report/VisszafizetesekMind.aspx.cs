/*
 * Lists every repayment obligation with its debt, amount repaid and balance. The filter is not
 * built here. The report-parameter store holds an object array whose first item is an SqlCommand,
 * and that command's WHERE clause and parameters are reused on this query. ReportMaster gets
 * column definitions, date and number formats, and ordering by client name and due period.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.Szoc;
using System.Data.SqlClient;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public class VisszafizetesekMind : System.Web.UI.Page
    {
        ReportMaster MyMasterPage;

                                     /// <summary>
                                     /// Parallel arrays: index i gives the header, result column
                                     /// and width, and the format calls below refer to these
                                     /// indices.
                                     /// </summary>
                                     private string[] fieldnames  = {	"Név",	"Születési idő",	"Tartozás",	"Visszafizetve",	"Hátralék",	"Anyja neve",	"Ügyiratszám",	"Esedékes",	"Folyósítás",	"Megsz. dátuma" };
            private string[] fields      = {	"UgyfelNev",	"SzulIdo",	"OSSZEG",	"Visszafizetve",	"Hatralek",	"AnyjaNeve",	"FelvUgyiratszam",	"EVHO",	"FolyositasDatum",	"MegszunesDatuma" };
            private int[]    fieldwidths = {	100,	54,	50,	50,	50,	100,	54,	50,	50,	50		    };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Visszafizetésre kötelezettek");
            MyMasterPage.setField(fieldnames,fields,fieldwidths,null);
            // Index 1 is SzulIdo, indices 2 to 4 are OSSZEG, Visszafizetve and Hatralek, and 8 and
            // 9 are the two dates.
            MyMasterPage.setDatumFormatum(1, Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setNumberFormat(2, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setNumberFormat(3, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setNumberFormat(4, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setDatumFormatum(8, Fuggvenyek.Constants.DateFormat.SHORT);
            MyMasterPage.setDatumFormatum(9, Fuggvenyek.Constants.DateFormat.SHORT);

            MyMasterPage.setNew_line(5,true);
                    

            setParameters();

            
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("UgyfelNev,EVHO");
        }


        private void setParameters()
        {
            object[] o = Store.getReportParams<object[]>(this, "", WebIKSZ.getModulIDStat().ToString());
            
            Object o2 = o == null ? null : o[0];
            Object o3 = o == null ? null : o[1];

            // Both stored items must be present; otherwise commandString stays empty and
            // commandParameters stays null.
            if (o2 != null && o3 != null)
            {
                SqlCommand cmd = (SqlCommand)o2;
                
                // Visszafizetve sums all payments for the obligation, or 0 when there are none,
                // and Hatralek subtracts that from OSSZEG. For example, 50000 owed with payments
                // of 20000 and 10000 gives 30000 and 20000.
                string sqlcommand =
                    string.Format(
                        @"SELECT V.VisszafizetendoID, U.UgyfelNev,U.AnyjaNeve,U.ugyfelid, SzulIdo
                            ,V.OSSZEG,V.EV,V.HONAP,V.Tipus,FelvUgyiratszam,STR(V.EV)+'.'+STR(V.HONAP)+'.' AS EVHO
                            ,F.FolyositasDatum,F.MegszunesDatuma                
                            ,ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Visszafizetve
                            ,V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek
                            ,Rovidnev
                        FROM ELL_Visszafizetendo V
                        LEFT OUTER JOIN EllFelvetel F ON V.FelvetelID=F.FelvetelID
                        LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=F.UgyfelID
                        LEFT OUTER JOIN EllForma EF ON EF.EllFormaID=F.EllFormaID
                        
                        ",
                        o3.ToString());
                        

                // With no WHERE in the stored command, " WHERE 1=1" is used so the appended " AND
                // UgyfelNev IS NOT NULL" is still valid SQL.
                string where = DBFuncs.getWhereFromSql(cmd.CommandText);

                commandString = sqlcommand + " " + (where ?? " WHERE 1=1") + " AND UgyfelNev IS NOT NULL" ;

                 // The reused WHERE refers to the stored command's parameters, so they are copied
                 // and passed with the query.
                 commandParameters = ReportMaster.copyParam(cmd.Parameters);
            }
        }
    }
}
