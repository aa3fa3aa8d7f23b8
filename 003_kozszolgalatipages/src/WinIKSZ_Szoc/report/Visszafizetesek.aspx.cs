/*
 * Shows one client's repayment obligations and the payments made against them, with the client's
 * personal details above the table. The client ID arrives as text through the report-parameter
 * store. Both the table query and the header query read it separately, and each does nothing
 * unless it parses as a number. ReportMaster also receives grouping, number and date formats, plus
 * a sum over the payment column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Szoc;
using Fuggvenyek;
using System.Data.SqlClient;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class Visszafizetesek : System.Web.UI.Page
    {
        ReportMaster MyMasterPage;
                                   
        private string[] fieldnames = {"Támogatás", "", "Visszafizetendő összeg", "Ügyiratszám", "Esedékes", "Befizetések", ""};
        private string[] fields = {"EllFormaTeljesNev", "JogcimTeljesNev", "Osszeg", "FelvUgyiratszam", "EVHO", "Datum", "Torlesztes"};
        private int[] fieldwidths = {129, 100, 43, 70, 70, 40, 40};
        private int[] fieldsorttype = { 1, 1, 2, 1, 1, 1,2 };
        /// <summary>
        /// Both rows hold one value per column, in the order of fields, so adding a column means
        /// extending every array here.
        /// </summary>
        private int[,] fieldsgroup = { { 0, 0, 1, 1, 1, 2,2 }, { 1, 0, 1, 1, 1, 1,1 } };
        private string[] fieldsgroupStyle = { "background-color:#D9FFFF;font-weight:bold;"
                                                 ,"background-color:#F3FECC;font-weight:bold;"
                                                 , ""};
        private int[] rowsStyleHeadOrData = { 3, 3, 0 };

        private string commandString = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Visszafizetések listázása");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsorttype, fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData, null);

            setParameters();
            MyMasterPage.setCommandstring(commandString);
            // Indices refer to fields: 2 is Osszeg and 6 is Torlesztes, both formatted as numbers,
            // and 5 is the payment Datum.
            MyMasterPage.setNumberFormat(2, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setNumberFormat(6, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setDatumFormatum(5, Fuggvenyek.Constants.DateFormat.SHORT);
            
            MyMasterPage.Summarys = new ReportMaster.SummaryData[] {
                    new ReportMaster.SummaryData("Torlesztes",2,true,"OSSZEG",true)
            };
            

            MyMasterPage.setOrderBy("VisszafizetendoID,EV,HONAP,OSSZEG,FolyositasDatum,MegszunesDatuma,FelvUgyiratszam,EllFormaTeljesNev,JogcimTeljesNev");
            setEmployeeData();
        }


        private void setParameters(int tagtip = 1)
        {
            string flowid = Store.getReportParams<string>(this, "", WebIKSZ.getModulIDStat().ToString());
            long ugyfelId;

            // A missing or non-numeric ID leaves commandString empty; a parsed ID is inserted as a
            // number.
            if (flowid != null && long.TryParse(flowid, out ugyfelId))
            {
                // The left join to Ell_visszafizetve yields one row per payment. An obligation
                // paid in three parts appears three times, and one with no payment has empty Datum
                // and Torlesztes. STR pads the year and month to ten characters, so EVHO contains
                // leading spaces.
                string sqlcommand1 = String.Format(@"SELECT V.VisszafizetendoID,V.FelvetelID,V.EV,V.HONAP,V.OSSZEG,STR(V.EV)+'.'+STR(V.HONAP)+'.' AS EVHO,F.FolyositasDatum,F.MegszunesDatuma,F.FelvUgyiratszam,E.EllFormaTeljesNev,J.JogcimTeljesNev,VF.Datum,VF.Osszeg Torlesztes FROM ELL_Visszafizetendo V  LEFT OUTER JOIN Ell_visszafizetve VF ON V.VisszafizetendoID=VF.VisszafizetendoID LEFT OUTER JOIN EllFelvetel F ON V.FelvetelID=F.FelvetelID LEFT OUTER JOIN ellforma E ON F.EllFormaID=E.EllFormaID LEFT OUTER JOIN EllJogcim J ON F.JogcimID=J.JogcimID WHERE F.UgyfelID={0}", ugyfelId);
                commandString = sqlcommand1;
            }
        }

        private void setEmployeeData()
        {
            string temp2 = Store.getReportParams<string>(this, "", WebIKSZ.getModulIDStat().ToString());
            long ugyfelId;
            // Repeats the same lookup and parse as setParameters, so the header is filled only for
            // a numeric ID.
            if (temp2 != null && long.TryParse(temp2, out ugyfelId))
            {
                // If any address part is NULL, the + concatenation makes Cim NULL under default
                // settings, and the label then shows an empty string.
                string sqlcommand1 = String.Format(@" SELECT U.UgyfelNev,U.TAJSzam,U.Adoszam,U.SzulIdo,U.AnyjaNeve,U.Szamlaszam,UL.IrSzam+' '+UL.Telepules+', '+UL.Utca+' '+UL.Hazszam as Cim,CT.TelepulesNev SzulHely FROM SzeUgyfel U  LEFT OUTER JOIN SzeUgyfelCimView UL ON U.UgyfelID=UL.SzeUgyfelID LEFT OUTER JOIN CimTelepules CT ON U.SzulHely=CT.TelepulesID WHERE U.UgyfelID={0}", ugyfelId);

                DataRow dtrow1 = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(sqlcommand1, null, null, false, null, 300000);
               
                    LabelEmployeeName.Text = dtrow1["UgyfelNev"].ToString();
                    LabelTaj.Text = dtrow1["TAJSzam"].ToString();
                    LabelTax.Text = dtrow1["Adoszam"].ToString();
                LabelAddress.Text = dtrow1["Cim"].ToString();
                    // The birth date label is set only when a value came back; otherwise it keeps
                    // whatever text it already had.
                    if (dtrow1["SzulIdo"].ToString().Length > 0) LabelBirthDay.Text = Extensions.ToDateFormat(dtrow1["SzulIdo"].ToString(), true, false);
                LabelBirthPlace.Text = dtrow1["SzulHely"].ToString();

                LabelSzamla.Text = dtrow1["Szamlaszam"].ToString();
                    LabelMotherName.Text = dtrow1["AnyjaNeve"].ToString();                    
                        

            }
        }

    }
}
