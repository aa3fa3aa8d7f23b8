/*
 * Builds a fixed-width postal transfer file and a handover-list report for the rows chosen on the
 * OsszevontUtalas master page, using the WHERE text and grouping terms the master supplies.
 * Page_Load attaches the master's send and print image buttons to AdatkuldesClick and
 * NyomtatasKepClick on every request. On send, CreateAllomany groups view rows per recipient,
 * writes one padded record per group after a reserved first line, fills that first line with
 * counts and totals last, and saves the text under the application's utalas folder in code page
 * 852. CreateTranzakcio runs only when the file was written. On print, summary and detail SQL are
 * stored for a report page, which then opens in a popup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.ServiceModel;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using Microsoft.Web.Services2;
using Fuggvenyek;
using static Fuggvenyek.Constants;
using System.IO.Compression;

using System.Security.Cryptography.X509Certificates;


using System.Text.RegularExpressions;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    /// <summary>
    /// Code-behind page whose protected fields are the controls declared in its markup; every
    /// database step goes through the master page held in MyMasterPage, which Page_Load must set
    /// before any handler runs.
    /// </summary>
    public class OsszevontUtalasPosta : System.Web.UI.Page
    {


        //-------------------------------------
        private OsszevontUtalas MyMasterPage;

        //-------------------------------------
        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected XmlDataSource XmlActions;
        protected SqlDataSource dsPenznem;
        protected Panel PanelAdatok;
        protected Label LabelCaptionAllomanyadat;
        protected kozszolgalati.pages.UserControls.InputDate InputDateTerhelesDatuma;
        protected RangeValidator RangeValidatorNapiSorszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderNapiSorszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNapiSorszam;
        protected kozszolgalati.pages.UserControls.InputText InputTextNapiSorszam;
        protected Label LabelHivatalSzamlaszam;
        protected RequiredFieldValidator RequiredFieldValidatorHivatalSzamlaszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHivatalSzamlaszam;
        protected DropDownList DropDownListHivatalSzamlaszam;
        protected SqlDataSource DSSzamlaszam;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFeladoNyomtat;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxPEKNyomtat;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxElectra;
        protected Label LabelCaptionNyomtatvany;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAtadojegyzek;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxKozlemeny;

        //-------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {

            //---------------------------------
            MyMasterPage = (OsszevontUtalas)this.Page.Master;
            //---------------------------------
            Fuggvenyek.Control_Functions.setKotelezo( new Control[]{LabelHivatalSzamlaszam});

            // Runs on every load, postback or not, and hands the master the filter grid, tab
            // container, data panel, table name, key column, data source and postback flag.
            MyMasterPage.initLeszarmazottData(
                  SzukitoControlMaster.Grid,
                  SzukitoControlMaster,
                  this.TabContainer2,
                  this.PanelAdatok,
                  // Adattáblázatok:
                  "PugyPenzugyBontas", //pc_Table, 
                  "PugyBontasID",  //pc_ID,
                  SzukitoControlMaster.DsMaster, //Data source!!
                  IsPostBack
                  , null, 4, 5
                  );

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // The debit date defaults to today as yyyy.MM.dd; CreateAllomany reads it back
                // with DateTime.Parse to get the day of the year, so the text must stay parseable.
                this.InputDateTerhelesDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");
            }

            //---------------------------------
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(this.AdatkuldesClick);
            // Dynamically added handlers are not kept between requests, so they are attached on
            // each load; without this the master's buttons would not reach these methods on a
            // postback.
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(this.NyomtatasKepClick);


        }

        //---------------------------------
        private string UtalasTipusID()
        {
            long id;
            // Gives the selected value as digits, or the literal text NULL when it is empty or not
            // a long, because callers paste the result straight into SQL text; for example "17"
            // gives "17" and "" gives "NULL".
            return long.TryParse(DropDownListHivatalSzamlaszam.SelectedValue, out id) ? id.ToString() : "NULL";
        }

        //-------------------------------------
        protected void AdatkuldesClick(object sender, System.EventArgs e)
        {
            // Nothing is read or written when the master's check on the grid fails.
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false)) return;
            string TamSql = Session[EgyszeruUtalas.SESSION_KTamogatasok].ToString();
            string TamList = MyMasterPage.GetTamList();

            // The WHERE text from the master is what reaches CreateAllomany and CreateTranzakcio.
            TamSql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            TamList = MyMasterPage.GetWhereString();

            string p;
            string p1;
            string p2 = MyMasterPage.GetOsszevonasMertek(out p, out p1);

            // The transaction is recorded only after CreateAllomany returns true; a missing
            // account, a bad sequence number or an empty payer name ends the click with just a
            // message.
            if (!CreateAllomany(TamList, true)) return;
            MyMasterPage.CreateTranzakcio(TamList, 1);
        }

        //---------------------------------
        protected void NyomtatasKepClick(object sender, System.EventArgs e)
        {

            // Stops before building any report query when the master's grid check fails.
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false)) return;
            string TamSql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string TamList = MyMasterPage.GetWhereString();

            string p;
            string p1;
            string p2 = MyMasterPage.GetOsszevonasMertek(out p, out p1);

            // The payer name for the selected account is stored in session under the report
            // functions' key for later report use.
            string UtaloNeve = Fuggvenyek.DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + UtalasTipusID(), null, "utaloneve", false);
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNeve;


            string Bontasok;
            // GetBontasok returns the breakdown columns that are appended to the detail SELECT and
            // puts the breakdown text in Bontasok; the Kozlemeny checkbox is passed on to it.
            string ReportBontasList = MyMasterPage.GetBontasok(out Bontasok, this.GraphicalCheckBoxKozlemeny.Checked);
            //Aláírások felvétele
            string Alairasok = MyMasterPage.GetAlairasok();


            // Summary row: number of distinct recipients, the sum of the master's Kif_mezo column,
            // and the signature and breakdown texts embedded as string literals; it is stored
            // before the checkbox test, so the summary is saved even when no report opens.
            string Wsql = "Select COUNT( distinct B.CimzettID) fo, "
                            + "sum(B." + MyMasterPage.Kif_mezo + ") osszeg,"
                            + "'" + Alairasok + "' as alairasok, "
                            + "'" + Bontasok + "' as kozlemeny, "
                            + "1 as osszevont "      //1-->Osszevont
                            + "from PugyTetelekWebViewFirst B where " + TamList;
            //Átmeneti mentő változó
            SqlCommand sqlcommand = new System.Data.SqlClient.SqlCommand();
            SqlCommand sqltest = new System.Data.SqlClient.SqlCommand();
            sqltest.CommandText = Wsql;
            Classes.ServerVariables.Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), sqltest);


            // The detail query and the report popup are produced only when the handover-list box
            // is checked.
            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // One row per recipient group, with name and address joined by a <br/> and the sum
                // turned into text; the fee is the PugyUtalvanyDij band whose
                // AlsoHatar..FelsoHatar range holds that sum, and p is the due-date expression
                // from GetOsszevonasMertek.
                Wsql = "select B.EllFormaTeljesNev,B.CimzettNevSzul+'<br/>'+B.UtalasCim as CimzettNevSzul, " 
                        + p + " as EsedekesDatum,'' AS rank,convert(VARCHAR(10), sum(B." + MyMasterPage.Kif_mezo + ")) as Kifizetendo,B.Penznem,"
                        + "(select U.UtalvanyDij from PugyUtalvanyDij U where sum(B." + MyMasterPage.Kif_mezo + ") BETWEEN U.AlsoHatar and U.FelsoHatar) as UtalvanyDij,";
                // p1 is placed directly after GROUP BY and before B.CimzettID, so it must be empty
                // or end with a comma for the query to be valid.
                Wsql = Wsql + ReportBontasList
                        + " from PugyTetelekWebViewFirst B  Where " + TamList
                        + " Group by " + p1 + " B.CimzettID,B.CimzettNevSzul,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.CimzettNev ";
                sqlcommand.CommandText = Wsql;
                Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), sqlcommand);
                // The report page is opened only after the detail command has been stored for it.
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruPostaRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }

        }

        //---------------------------------
        public bool CreateAllomany(string Wsql, bool orig)
        {

            // Returns true only after the file is saved; validation failures set a message and
            // return false before any query is run. The output list holds a reserved first line,
            // then one 200-character record per recipient group when each field fits its width.
            string szamlatulaj = "";
            string szerkod = "";
            string eloadkod = "";
            string eloadstr = "";
            string szerkozl = "";
            string kifszujsz = "";
            string tabletok = "";
            string utala = "";
            string osszkifizetes = "";
            string osszutdij = "";
            string kifelszujsz = "";
            string tartalek = "";
            string utalonevmezo = "";
            string terhelszla = "";
            //******
            string cimkod = "";
            string nev = "";
            string novkul = "";
            string il = "";
            string kozter = "";
            string irsz = "";
            string kifosszeg = "";
            string utalvdij = "";
            string kozlem1 = "";
            string kozlem2 = "";
            string kozlem3 = "";
            //******
            string alladat = "";
            double kifpenz = 0;
            double utdij = 0;
            List<string> fajl = new List<string>();

            //******
            bool rt = false;

            //******
            string utalonev = string.Empty;
            // The account code is the azon column of the transfer-type record for the selected
            // item; with nothing selected no lookup is made and the empty result is rejected below
            // with the NONE_TECHAZON message.
            string BankSzamla = !string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ? Fuggvenyek.DBFuncs.getValueFromSql<string>(EgyszeruUtalasPosta.SQL_UTALASTIP_REC + UtalasTipusID(), null, "azon", false) : string.Empty;
            //------------------------
            if (string.IsNullOrWhiteSpace(BankSzamla))
            {
                MyMasterPage.setLabelUzenet(EgyszeruUtalasOTPFiok.NONE_TECHAZON);
                return false;
            }
            int napiSorszam;
            // The daily sequence must parse as an int of at least 1, so "0", "abc" and "" are
            // rejected; the raw text, not the parsed number, is what goes into the header.
            if (!int.TryParse(this.InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }
            // isnull turns a NULL payer name into an empty string so that the empty check below
            // catches it.
            utalonev = Fuggvenyek.DBFuncs.getValueFromSql<string>("select isnull(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID=" + UtalasTipusID(), null, "UtaloNeve", false);
            if (utalonev == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az Utaló neve! Utalás előtt állítsa be a Törzsadat/Utalástípus(??) menüben!"); return false;
            }
            //------------------------
            string p, p1;
            string p2 = MyMasterPage.GetOsszevonasMertek(out p, out p1);
            string q = MyMasterPage.GetUtKozlem();

            // EllFormaTeljesNev is in the GROUP BY so the rows can be ordered by it; q adds the
            // Kozlemeny1..3 columns read in the loop, and the fee comes from the band holding the
            // group's sum.
            string cs = "select B.CimzettID,B.CimzettNev,B.TelepulesNev,"
                      + "B.UtcaNev,B.CimzettHazszam,B.IrSzam,"
                      + "sum(B." + MyMasterPage.Kif_mezo + ") Kifizetendo," + q + ", "
                      + "(select U.UtalvanyDij from PugyUtalvanyDij U where "
                      + "sum(B." + MyMasterPage.Kif_mezo + ") BETWEEN U.AlsoHatar and U.FelsoHatar) as UtalvanyDij "
                      + "from PugyTetelekWebViewFirst B Where " + Wsql
                      + " Group by " + p1 + " B.CimzettID,B.CimzettNev,B.TelepulesNev,B.UtcaNev,"
                              + "B.CimzettHazszam,B.IrSzam,B.EllFormaTeljesNev  "
                      + "order by EllFormaTeljesNev,CimzettNev";


            //----------------------------------------
            //Fejléc
            fajl.Add("<Első sor. Csak a végén lesz kitöltve.>");

            // The first list entry is a placeholder that the header overwrites once the row count
            // and totals are known.
            try
            {
                //------------------------
                kifpenz = 0;
                utdij = 0;

                DataTable adat = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(cs);
                foreach (DataRow row in adat.Rows)
                {
                    // Each record starts with the recipient ID right-padded with spaces to 24
                    // characters.
                    cimkod = Extensions.RPAD(row["CimzettID"].ToString(), 24, ' ');
                    // Names of up to 24 characters fill nev and leave novkul as 24 blanks; a
                    // longer name is split, for example a 30-character name gives its first 24
                    // characters to nev and the remaining 6, padded to 24, to novkul.
                    if (row["CimzettNev"].ToString().Length <= 24)
                    {
                        nev = Extensions.RPAD(row["CimzettNev"].ToString(), 24, ' ');
                        novkul = Extensions.LPAD("", 24, ' ');
                    }
                    else
                    {
                        nev = row["CimzettNev"].ToString().Substring(0, 24);
                        novkul = Extensions.RPAD(row["CimzettNev"].ToString().Substring(24), 24, ' ');
                    }
                    il = Extensions.RPAD(row["TelepulesNev"].ToString(), 24, ' ');
                    kozter = Extensions.RPAD(row["UtcaNev"].ToString() + " " + row["CimzettHazszam"].ToString(), 24, ' ');
                    irsz = Extensions.RPAD(row["IrSzam"].ToString(), 4, ' ');
                    // Convert.ToInt32 rounds the double to the nearest integer with ties to even,
                    // so 1234.5 becomes 1234 and 1235.5 becomes 1236; the result is zero-padded to
                    // 9 digits, as in 000001234.
                    kifosszeg = Extensions.LPAD(System.Convert.ToInt32(double.Parse(row["Kifizetendo"].ToString())).ToString(), 9, '0');
                    // The fee gets the same rounding and is padded to 6 digits; a sum outside
                    // every band yields a NULL fee, whose empty text makes double.Parse throw.
                    utalvdij = Extensions.LPAD(System.Convert.ToInt32(double.Parse(row["UtalvanyDij"].ToString())).ToString(), 6, '0');

                    kozlem1 = Extensions.RPAD(row["Kozlemeny1"].ToString(), 10, ' ');
                    kozlem2 = Extensions.RPAD(row["Kozlemeny2"].ToString(), 10, ' ');
                    kozlem3 = Extensions.RPAD(row["Kozlemeny3"].ToString(), 10, ' ');


                    // Widths: 24 ID, 24+24 name, 24 town, 24 street with house number, 4 postcode,
                    // 9 amount, 6 fee, 3×10 notes, then 31 constant zeros, for 200 characters.
                    alladat = cimkod + nev + novkul + il + kozter
                            + irsz + kifosszeg + utalvdij
                            + kozlem1 + kozlem2 + kozlem3 + "0"
                            + "000000" + "0000" + "00000000"
                            + Extensions.LPAD("", 12, '0');
                    // The totals add up the same rounded integers that were written into the
                    // records, so the header totals match the lines.
                    kifpenz = kifpenz + System.Convert.ToInt32(double.Parse(row["Kifizetendo"].ToString()));
                    utdij = utdij + System.Convert.ToInt32(double.Parse(row["UtalvanyDij"].ToString()));

                    fajl.Add(alladat);

                }


                //------------------------
                //1. sor
                szamlatulaj = Extensions.RPAD(BankSzamla, 8, ' ');
                // The header starts with the account code right-padded to 8, which also names the
                // file; szerkod is E for an original run and M otherwise.
                if (orig)
                {
                    szerkod = "E";
                }
                else
                {
                    szerkod = "M";
                }

                // Day of the year of the debit date, zero-padded to 3, so the 32nd day gives 032.
                eloadkod = Extensions.LPAD(DateTime.Parse(InputDateTerhelesDatuma.Text).DayOfYear.ToString(), 3, '0');
                // The sequence text is left-padded with zeros to 2, so "5" becomes "05".
                eloadstr = Extensions.LPAD(InputTextNapiSorszam.Text, 2, '0');
                if (this.GraphicalCheckBoxFeladoNyomtat.Checked)
                {
                    szerkozl = "1";
                }
                else
                {
                    szerkozl = "0";
                }

                kifszujsz = "81";
                if (this.GraphicalCheckBoxPEKNyomtat.Checked)
                {
                    tabletok = "1";
                }
                else
                {
                    tabletok = "0";
                }

                //Az utalási tételek száma 6 karakteren legyen feltöltve:
                utala = Extensions.LPAD(adat.Rows.Count.ToString(), 6, '0');

                kifpenz = (double)Fuggvenyek.NumberAndCalculcateFuctions.Kerekit((decimal)kifpenz, 1, "kMath");
                utdij = (double)Fuggvenyek.NumberAndCalculcateFuctions.Kerekit((decimal)utdij, 1, "kMath");

                // Total amount padded to 16 digits, total fees to 12, and their sum to 16; for
                // example 1234 and 300 give 0000000000001534 in the last field.
                osszkifizetes = Extensions.LPAD(System.Convert.ToInt32(Double.Parse(kifpenz.ToString())).ToString(), 16, '0');
                osszutdij = Extensions.LPAD(System.Convert.ToInt32(Double.Parse(utdij.ToString())).ToString(), 12, '0');
                kifelszujsz = Extensions.LPAD(System.Convert.ToInt32(Double.Parse((kifpenz + utdij).ToString())).ToString(), 16, '0');
                tartalek = Extensions.LPAD("", 12, '0');
                utalonevmezo = Extensions.RPAD(utalonev, 24, ' ');
                terhelszla = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(DropDownListHivatalSzamlaszam.SelectedItem.Text), 24, ' ');

                // The header is 8+1+3+2+1+2+1+6+16+12+16+12 = 80 characters; with the Electra box
                // checked, the 24-character payer name and 24 digits of the debit account are
                // appended, making 128.
                alladat = szamlatulaj + szerkod + eloadkod + eloadstr + szerkozl + kifszujsz + tabletok
                        + utala + osszkifizetes + osszutdij + kifelszujsz + tartalek;

                if (this.GraphicalCheckBoxElectra.Checked)
                {
                    alladat = alladat + utalonevmezo + terhelszla;
                }

                // Overwrites the placeholder so the header ends up as the first line of the file.
                fajl[0] = alladat;
                //------------------------
                string PPName = Fuggvenyek.DBFuncs.Settings.GetStrDBParam("PugyPEKKit", ".TXT");
                //Biztonság kedvéért
                if (string.IsNullOrWhiteSpace(PPName))
                {
                    PPName = ".TXT";
                }
                if (PPName[0] != '.') PPName = "." + PPName;

                string file = szamlatulaj + PPName;
                string pp = StringFunctions.TransformFunctions.ListToString(fajl);
                // Written under the utalas folder of the application's physical path in IBM 852,
                // then offered as a link under ~/utalas/.
                Fuggvenyek.StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "utalas\\" + file, pp, Fuggvenyek.Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/", file);
                MyMasterPage.setLinkUzenet("~/utalas/", file);

                // Success is set only after the save and link steps finish without throwing.
                rt = true;
            }
            finally
            {
                if (orig)
                    MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else
                    MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return rt;
        }

    }
}
