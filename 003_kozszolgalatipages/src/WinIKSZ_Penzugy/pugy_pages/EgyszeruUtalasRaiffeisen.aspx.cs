/*
 * Exports the selected payable items as a fixed-width bank transfer file and prepares the matching
 * print reports, working through the EgyszeruUtalas master page. Page_Load attaches the master's
 * send and print buttons to this page's handlers. The send handler writes the file with
 * CreateAllomany and only then records the transaction through the master. The print handler
 * stores a summary query and, optionally, a detail query, then opens the report page that reads
 * them. Both handlers take their row filter from the master's GetWhereString, so the file, the
 * transaction and the reports cover the same rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BelneDex;
using Fuggvenyek;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Collections.Generic;
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class EgyszeruUtalasRaiffeisen : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned from the page's master at the start of every Page_Load; the handlers and
        /// CreateAllomany rely on it being set before they run.
        /// </summary>
        private EgyszeruUtalas MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (EgyszeruUtalas)this.Page.Master;

            Control_Functions.setKotelezo(LabelHivatalSzamlaszam);

            // Runs on every request with IsPostBack passed along, so the master can rebuild the
            // grid, filter and tab state on postbacks as well as on the first load.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // The debit date defaults to today on the first load only, so a date the user
                // typed survives postbacks; CreateAllomany parses this text for the file name and
                // for every record.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }

            // események
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(AdatkuldesClick);
            // Handlers added in code are not kept between requests, so both clicks are attached on
            // every load; without this the postback from the master's buttons would reach no
            // handler on this page.
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(NyomtatasKepClick);
        }

        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
            {
                return;
            }
            string Msql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string WSql = MyMasterPage.GetWhereString(false);

            // The file is written first, and the transaction is recorded only when that succeeded,
            // so a failed export leaves no transaction behind.
            if (!CreateAllomany(WSql, true)) return;

            MyMasterPage.CreateTranzakcio(WSql, 5);
        }

        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            string Msql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string WSql = MyMasterPage.GetWhereString(false);
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
            {
                return;
            }
            // An empty selection gives an empty payer name; otherwise long.Parse turns the
            // selected value into a number before it goes into the SQL text, and the name is kept
            // in session for the report.
            String UtaloNeve = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ? string.Empty : DBFuncs.getValueFromSql<String>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + long.Parse(DropDownListHivatalSzamlaszam.SelectedValue).ToString());
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNeve;

            string aly = MyMasterPage.GetAlairasok();
            string koz;
            if (GraphicalCheckBoxKozlemeny.Checked)
                koz = "Közlemény";
            else
                koz = "";
            // Summary query returning one row: the item count, the sum of the payable column named
            // by Kif_mezo, and the signature text and notice caption as literal columns; e.g. rows
            // of 1000, 2500 and 500 give fo 3 and osszeg 4000.
            string strSQL = "Select COUNT(*) fo, sum(B." + MyMasterPage.Kif_mezo + ") osszeg,'" + aly + "' as alairasok, '" + koz + "' as kozlemeny from PugyTetelekWebViewFirst B where " + WSql;
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd0 = new SqlCommand();
            cmd0.CommandText = strSQL;
            kozszolgalati.Classes.ServerVariables.Store.storeReportSummary(Page, "", WebIKSZ.getModulIDStat().ToString(), cmd0);
            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {

                strSQL = "select B.EllFormaTeljesNev";
                if (MyMasterPage.GetJogcimenkent())
                    strSQL += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";
                strSQL += ",B.CimzettNevSzul AS CimzettNev, B.UtalasCim,";
                strSQL += "dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam,convert(VARCHAR(10),B.EsedekesDatum,102) AS Esedekes, B." + MyMasterPage.Kif_mezo + " as Kifizetendo,'HUF' AS Penznem  ";


                if (!MyMasterPage.GetJogcimenkent())
                {
                    // Row numbers restart for each care form and follow recipient name order, or
                    // legal title then name when items are grouped by title.
                    strSQL += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank";
                }
                else
                {
                    strSQL += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, B.CimzettNevSzul) AS rank";
                }
                if (GraphicalCheckBoxKozlemeny.Checked)
                    //Kozlemeny 
                    strSQL += ",isnull(B.Kozlemeny1,'')+'<br/>'+isnull(B.Kozlemeny2,'')+'<br/>'+isnull(B.Kozlemeny3,'') ";
                else
                    //Kozlemeny
                    strSQL += ",'' ";

                // Neither notice branch names its expression; the alias Kozlemeny is added here
                // together with the FROM clause.
                strSQL += "Kozlemeny from PugyTetelekWebViewFirst B where " + WSql;
                cmd.CommandText = strSQL;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);

                // The report page works from the queries stored above, so they are stored before
                // this popup opens.
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }
        }


        /// <summary>
        /// Builds one fixed-width line per filtered row and saves them all as a single file under
        /// the application's utalas folder. It returns false without writing anything when the
        /// customer identifier setting is empty.
        /// </summary>
        public bool CreateAllomany(string Wsql, bool orig)
        {
            string hansor, telepod, hanyas, hanyas2, Telepules, Utca, Kozl1, Kozl2, Kozl3, gyujto;
            string maszek, spuacsalad, line1, SQL, KimenetFilePath;
            List<string> kimenet = new List<string>();
            bool b = false; //hiba - f
            //0 - helyes

            if (Fuggvenyek.DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "") == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            }
            // Rows are sorted by care form and then by recipient name, which sets the order of the
            // records in the file.
            SQL = "select * from PugyTetelekWebViewFirst B where " + Wsql + " order by EllFormaTeljesNev,CimzettNev";

            try
            {
                // The file name is the customer identifier, a dot, and the debit date's day of the
                // year padded to three digits; e.g. identifier 12345678 and a debit date of 5
                // February give "12345678.036".
                KimenetFilePath = Fuggvenyek.DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "") + "." + Extensions.LPAD(System.DateTime.Parse(InputDateTerhelesDatuma.Text).DayOfYear.ToString(), 3, '0');

                System.Data.DataTable dt = DBFuncs.getValueFromSql<System.Data.DataTable>(SQL);
                // Each row's amount is rounded to a whole number by Convert.ToInt32 (halfway
                // values go to the even neighbour), left-padded with spaces to 12 and followed by
                // ".00"; e.g. 15000 becomes seven spaces and then "15000.00".
                foreach (DataRow dr in dt.Rows)
                {

                    //Osszeg - 12 karakter, elejen szokozokkel kiegeszitve, utana ".00"

                    hanyas = Extensions.LPAD(Convert.ToInt32(double.Parse(dr[MyMasterPage.Kif_mezo].ToString())).ToString(), 12, ' ')
                        + ".00";

                    //Terheles datuma
                    hanyas2 = Fuggvenyek.StringFunctions.PugyFunctions.PugyDateToStr(System.DateTime.Parse(InputDateTerhelesDatuma.Text));

                    // Thirteen blanks separate the debit date from the debit account field.
                    telepod = Extensions.RPAD("", 13, ' ');

                    //Terhelendo számlaszám - 24 karakter
                    Utca = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(DropDownListHivatalSzamlaszam.SelectedItem.Text), 24, ' ');
                    //Jovairando számlaszám - String - 24 karakter.  
                    Telepules = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(dr["CimzettSzamlaSzam"].ToString()), 24, ' ');
                    //Nev es cim - 32 karakter
                    gyujto = Extensions.RPAD(dr["CimzettNev"].ToString()
                        + " " + dr["UtcaNev"].ToString()
                        + " " + dr["CimzettHazszam"].ToString(), 32, ' ');
                    //UGYFSZAM - STRING
                    maszek = Extensions.RPAD("", 20, ' ');
                    //Kozlemeny - 70 karakter
                    Kozl1 = Extensions.RPAD(TextBoxKezdemenyezokozl.Text, 70, ' ');
                    //Hivatkozási szám - String -16 karakterig 
                    Kozl2 = Extensions.RPAD("", 16, ' ');
                    //6 karakter, üresen
                    Kozl3 = Extensions.RPAD("", 6, ' ');
                    spuacsalad = Extensions.RPAD("", 20, ' ');
                    // The concatenation order fixes the column positions. The variable names do
                    // not match what they hold: Utca carries the debit account, Telepules the
                    // credit account, and gyujto the name and address.
                    line1 = hanyas + hanyas2 + telepod + Utca + Telepules + gyujto + maszek + Kozl1 + Kozl2 + Kozl3 + spuacsalad;
                    kimenet.Add(line1);



                }
                hansor = Fuggvenyek.StringFunctions.TransformFunctions.ListToString(kimenet);
                // The lines are joined by ListToString and saved in the IBM 852 code page; the
                // link that follows points the user to the same file under ~/utalas/.
                Fuggvenyek.StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "utalas\\" + KimenetFilePath, hansor, Fuggvenyek.Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/", KimenetFilePath);
                // Reached only when every row was formatted and the file was saved; an exception
                // leaves b false and carries on past the finally block.
                b = true;
            }
            finally
            {
                // The finally block sets this message both on success and when an exception
                // escapes; orig picks the original or the copy wording, and AdatkuldesClick passes
                // true.
                if (orig)
                    MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else
                    MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }

            return b;

        }

    }
}
