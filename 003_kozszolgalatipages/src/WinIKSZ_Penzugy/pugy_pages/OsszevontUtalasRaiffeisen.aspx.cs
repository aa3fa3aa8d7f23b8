/*
 * Builds a fixed-width transfer file with one line per recipient bank account group, plus an
 * optional handover-list report, using the WHERE text and grouping from the OsszevontUtalas master
 * page. Page_Load attaches the master's send and print buttons to AdatkuldesClick and
 * NyomtatasKepClick on every request. On send, CreateAllomany queries the grouped rows, formats
 * each as a padded line without a header or totals line, and saves them in code page 852 under a
 * name made from the client-ID setting and the debit day. CreateTranzakcio is then called with 4.
 * On print, summary and detail SQL are stored for a report page that opens in a popup.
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
    /// Code-behind whose protected fields are its markup controls; the master page in MyMasterPage,
    /// set in Page_Load, supplies the filters, queries and messages.
    /// </summary>
    public class OsszevontUtalasRaiffeisen : System.Web.UI.Page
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
        protected Label LabelKezdemenyezokozl;
        protected TextBox TextBoxKezdemenyezokozl;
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

            // Same master set-up as the postal page, run on every load with the postback flag
            // passed in.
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
                // The default debit date is today as yyyy.MM.dd; CreateAllomany parses it back for
                // both the file name and each line's date field.
                this.InputDateTerhelesDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");
            }

            //---------------------------------
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(this.AdatkuldesClick);
            // Handlers are attached again on each request, because dynamically added handlers are
            // not kept between postbacks.
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(this.NyomtatasKepClick);


        }

        //---------------------------------
        private string UtalasTipusID()
        {
            long id;
            // Gives the selected value as digits, or the text NULL when it is empty or not a long,
            // for direct use in SQL text.
            return long.TryParse(DropDownListHivatalSzamlaszam.SelectedValue, out id) ? id.ToString() : "NULL";
        }

        //-------------------------------------
        protected void AdatkuldesClick(object sender, System.EventArgs e)
        {


            string TamSql = Session[EgyszeruUtalas.SESSION_KTamogatasok].ToString();
            string TamList = MyMasterPage.GetTamList();

            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false)) return;
            TamSql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            // The master's WHERE text is what goes to both CreateAllomany and CreateTranzakcio.
            TamList = MyMasterPage.GetWhereString();

            string p;
            string p1;
            string p2 = MyMasterPage.GetOsszevonasMertek(out p, out p1);

            // The transaction is recorded only after the file has been written; a missing client
            // ID ends the click with only a message.
            if (!CreateAllomany(TamList,true)) return;
            MyMasterPage.CreateTranzakcio(TamList,4);
        }

        //---------------------------------
        protected void NyomtatasKepClick(object sender, System.EventArgs e)
        {

            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false)) return;
            string TamSql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string TamList = MyMasterPage.GetWhereString();

            string p;
            string p1;
            string p2 = MyMasterPage.GetOsszevonasMertek(out p, out p1);
            //Utaló neve
            string UtaloNeve = Fuggvenyek.DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + UtalasTipusID(), null, "utaloneve", false);
            // The payer name looked up for the selected account is kept in session under the
            // report functions' key.
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNeve;

            string Bontasok;
            string ReportBontasList = MyMasterPage.GetBontasok(out Bontasok, this.GraphicalCheckBoxKozlemeny.Checked);
            //Aláírások felvétele
            string Alairasok = MyMasterPage.GetAlairasok();


            // Summary row with distinct recipient count, summed amount, embedded signature and
            // breakdown texts, and a constant 1; it is stored whether or not the report opens.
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


            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // Detail rows per recipient and account, with the account formatted by
                // dbo.GetSzamlaszamTagolt and an empty string for a missing tax number; p1 must be
                // empty or end with a comma because it comes right after GROUP BY.
                Wsql = "select B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam," 
                        + p + " AS Esedekes ,'' AS rank,"
                        + "sum(B." + MyMasterPage.Kif_mezo + ") as Kifizetendo,B.Penznem,"
                        + ReportBontasList
                        + " from PugyTetelekWebViewFirst B Where " + TamList
                        + " Group by " + p1 + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,"
                        + "B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam ";

                sqlcommand.CommandText = Wsql;
                Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), sqlcommand);
                // The popup opens only after the detail command has been stored for the report
                // page.
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }

        }


        /// <summary>
        /// Returns true only after the file is saved; with an empty PugyUgyfelAzonosito setting it
        /// sets a message and returns false before querying.
        /// </summary>
        public bool CreateAllomany(string Wsql, bool orig)
        {
            string val = "";
            string ldat = "";
            string szulhkod = "";
            string szlaszam = "";
            string kulnerh = "";
            string nev = "";
            string hrkformkod = "";
            string hrkkod = "";
            string onkormvh = "";
            string kedv = "";
            string atval = "";
            //******
            string alladat = "";
            string restricted_name = "";
            //------------------------
            List<string> fajl = new List<string>();
            bool rt = false;

            if (Fuggvenyek.DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "") == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return rt;
            }

            //******
            string p;
            string p1;
            string p2 = MyMasterPage.GetOsszevonasMertek(out p, out p1);

            string q = MyMasterPage.GetUtKozlem();

            // Rows are grouped per recipient account, name, street and house number, and
            // EllFormaTeljesNev is grouped too so the result can be ordered by it; no fee is
            // queried here.
            string cs = "select B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,"
                   + "sum(B." + MyMasterPage.Kif_mezo + ") Kifizetendo," + q + " "
                   + "from PugyTetelekWebViewFirst B Where " + Wsql
                   + " Group by " + p1 + " B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,"
                           + "B.EllFormaTeljesNev  "
                   + "order by EllFormaTeljesNev,CimzettNev";

            //------------------------
            try
            {
                //------------------------
                restricted_name = Fuggvenyek.DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "") + "." + Extensions.LPAD(DateTime.Parse(InputDateTerhelesDatuma.Text).DayOfYear.ToString(), 3, '0');

                // The file name set above is the client ID, a dot, and the debit day of the year
                // padded to 3, so ID ABC on the 32nd day gives ABC.032; no extension setting is
                // used.
                DataTable adat = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(cs);
                foreach (DataRow row in adat.Rows)
                {
                    // The amount is rounded to the nearest integer with ties to even, space-padded
                    // to 12 and followed by ".00", so 1234.6 gives eight spaces, 1235 and .00.
                    val = Extensions.LPAD(System.Convert.ToInt32(double.Parse(row["Kifizetendo"].ToString())).ToString(), 12, ' ') + ".00";

                    // The debit date is the same on every line, formatted by PugyDateToStr.
                    ldat = StringFunctions.PugyFunctions.PugyDateToStr( DateTime.Parse(InputDateTerhelesDatuma.Text));
                    szulhkod = Extensions.RPAD("", 13, ' ');
                    // The debit account is the digits of the dropdown text only, right-padded to
                    // 24; the recipient account below gets the same digit-only treatment.
                    szlaszam = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(DropDownListHivatalSzamlaszam.SelectedItem.Text), 24, ' ');
                    kulnerh = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(row["CimzettSzamlaSzam"].ToString()), 24, ' ');
                    // Name, street and house number are joined by single spaces into a
                    // 32-character field.
                    nev = Extensions.RPAD(row["CimzettNev"].ToString() + " " + row["UtcaNev"].ToString() + " " + row["CimzettHazszam"].ToString(), 32, ' ');
                    hrkformkod = Extensions.RPAD("", 20, ' ');
                    // The initiator's note from the text box fills a 70-character field and
                    // repeats on every line.
                    hrkkod = Extensions.RPAD(TextBoxKezdemenyezokozl.Text, 70, ' ');
                    onkormvh = Extensions.RPAD("", 16, ' ');
                    kedv = Extensions.RPAD("", 6, ' ');
                    atval = Extensions.RPAD("", 20, ' ');
                    //******

                    alladat = val + ldat + szulhkod + szlaszam + kulnerh
                            + nev + hrkformkod + hrkkod
                            + onkormvh + kedv + atval;

                    // One line per group; unlike the postal format there is no header or totals
                    // line.
                    fajl.Add(alladat);
                }

                string file = restricted_name;
                string ff = StringFunctions.TransformFunctions.ListToString(fajl);
                // Saved under the utalas folder in IBM 852 and offered as a link under ~/utalas/.
                Fuggvenyek.StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "utalas\\" + file, ff, Fuggvenyek.Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/", file);
                MyMasterPage.setLinkUzenet("~/utalas/",file);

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
            //******
            return rt;
        }
    }
}
