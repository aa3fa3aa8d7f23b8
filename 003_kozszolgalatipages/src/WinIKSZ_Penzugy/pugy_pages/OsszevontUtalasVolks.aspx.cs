/*
 * Builds a fixed-width transfer file and a printable transfer list from the rows that the master
 * page's filter selects. The page runs inside an OsszevontUtalas master page, which supplies the
 * WHERE string, the grouping columns, the amount column (Kif_mezo) and the shared buttons. The
 * send button first writes the file through CreateAllomany and only then asks the master page to
 * record a transaction. The print button stores a summary query and, when the list checkbox is
 * set, a per-recipient detail query for a popup report page. SqlSzovegLiteral quotes the selected
 * transfer type ID wherever it goes into SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.UserControls;
using kozszolgalati.Classes;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class OsszevontUtalasVolks
    : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of Page_Load, so both click handlers depend on Page_Load having run
        /// earlier in the same request.
        /// </summary>
        OsszevontUtalas MyMasterPage;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (OsszevontUtalas)this.Page.Master;
            Control_Functions.setKotelezo(new System.Web.UI.Control[] { LabelHivatalSzamlaszam });
            // Runs on every request, postbacks included, with this page's grid, filter control and
            // data source passed to the master page.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, 4, 5);
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Fills the debit date with today in yyyy.MM.dd form only on first load;
                // CreateAllomany later parses this text to get the day of the year.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }

            #region Kozos gombok

            // Event subscriptions are not kept between requests, so the handlers are attached to
            // the master page's buttons again on every load.
            MyMasterPage.getAdatkuldesImageButton().Click += new System.Web.UI.ImageClickEventHandler(this.AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new System.Web.UI.ImageClickEventHandler(this.NyomtatasKepClick);
            #endregion
        }

        /// <summary>
        /// Stops if the master page's display check fails, builds the file for the master page's
        /// WHERE string, and creates the transaction with the argument 4 only if the file was
        /// written.
        /// </summary>
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false)) return;

            string tam_sql = Session[EgyszeruUtalas.SESSION_KTamogatasok].ToString();
            string tamlist = MyMasterPage.GetTamList();
#pragma warning disable 219
            // These assignments replace the values read just above, so the master page's WHERE
            // string is what reaches CreateAllomany and CreateTranzakcio.
            tam_sql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            tamlist = MyMasterPage.GetWhereString();

            string grupby = "";
            string grupby2 = "";
            string szumm = MyMasterPage.GetOsszevonasMertek(out grupby, out grupby2);

            if (!CreateAllomany(tamlist, true)) return;
            MyMasterPage.CreateTranzakcio(tamlist, 4);
        }
        /// <summary>
        /// Stores the summary query for the report, and opens the report popup only when the list
        /// checkbox is ticked.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid, false)) return;

#pragma warning disable 219
            string tam_sql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string tamlist = MyMasterPage.GetWhereString();

            string grupby = "";
            string grupby2 = "";
            string szumm = MyMasterPage.GetOsszevonasMertek(out grupby, out grupby2);

            // The sender name of the selected transfer type is kept in session under the report's
            // key.
            string utalonev = Fuggvenyek.DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + SqlSzovegLiteral(DropDownListHivatalSzamlaszam.SelectedValue), null, "utaloneve", false);
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = utalonev;

            string Kozlem_sql;
            string Kozlemeny = MyMasterPage.GetBontasok(out Kozlem_sql, GraphicalCheckBoxKozlemeny.Checked);
            string Alairo_Str = MyMasterPage.GetAlairasok();
            // Signatures and the notice text are put into the query as quoted literals, and the
            // summary counts distinct recipients and sums the Kif_mezo column.
            string pquery = "Select COUNT( distinct B.CimzettID) fo, sum(B." + MyMasterPage.Kif_mezo + ") osszeg,'" + Alairo_Str + "' as alairasok, '" + Kozlem_sql + "' as kozlemeny, 1 as osszevont from PugyTetelekWebViewFirst B where " + tamlist;
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd1 = new SqlCommand();
            cmd1.CommandText = pquery;
            Classes.ServerVariables.Store.storeReportSummary(Page, "", WebIKSZ.getModulIDStat().ToString(), cmd1);

            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // grupby is selected as Esedekes and grupby2 is placed directly before the
                // recipient columns in GROUP BY, so the report shows one row per recipient and
                // grouping value.
                pquery = "select B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam,"
                    + grupby
                    + " AS Esedekes ,'' AS rank,sum(B."
                    + MyMasterPage.Kif_mezo
                    + ") as Kifizetendo,B.Penznem,"
                    + Kozlemeny
                    + " from PugyTetelekWebViewFirst B Where " + tamlist
                    + " Group by " + grupby2
                    + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam "
                    ;

                cmd.CommandText = pquery;
                ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }

        /// <summary>
        /// Doubles each single quote and wraps the value in quotes, and null becomes ''; for
        /// example O'Neil becomes 'O''Neil'.
        /// </summary>
        private static string SqlSzovegLiteral(string ertek)
        {
            return "'" + (ertek ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Returns false without writing anything if the client ID setting is empty or the daily
        /// number is invalid. Otherwise it writes one header line followed by one line per
        /// recipient, and the orig flag puts E or M into the header.
        /// </summary>
        public bool CreateAllomany(String Wsql, bool orig)
        {
            if (DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "") == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            }
            int napiSorszam;
            // Values such as "0", "-3" or "ab" are rejected; the text itself is used again later
            // for the header's Sorszam field.
            if (!int.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }
            String Rlabel = DBFuncs.getValueFromSql<String>("select isnull(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID="+SqlSzovegLiteral(DropDownListHivatalSzamlaszam.SelectedValue),null, "UtaloNeve", false);
            // When the transfer type has no sender name, the full name of the current Reg is used
            // instead.
            if (Rlabel == "")
            {
                Reg T = Reg.getCurrentReg(this);
                Rlabel = T.getFullNev();
 
            }

            string grupby = "";
            string grupby2 = "";
            string szumm = MyMasterPage.GetOsszevonasMertek(out grupby, out grupby2);
            string UtKozlem = MyMasterPage.GetUtKozlem();

            bool result = false;
            List<String> sorok = new List<String>();
            String tetelFajlBe;
            // Groups by recipient and sums Kif_mezo. The subquery picks the UtalvanyDij row whose
            // AlsoHatar to FelsoHatar range contains that sum.
            String Det_SQLStr =
                    "select B.CimzettID,B.CimzettNev,B.TelepulesNev,B.UtcaNev,B.CimzettHazszam,B.IrSzam,sum(B." + MyMasterPage.Kif_mezo + ") Kifizetendo," + UtKozlem + ", (select U.UtalvanyDij from PugyUtalvanyDij U where sum(B." + MyMasterPage.Kif_mezo + ") BETWEEN U.AlsoHatar and U.FelsoHatar) as UtalvanyDij"
                    + " from PugyTetelekWebViewFirst B Where " + Wsql + " Group by " + grupby2 + " B.CimzettID,B.CimzettNev,B.TelepulesNev,B.UtcaNev,B.CimzettHazszam,B.IrSzam,B.EllFormaTeljesNev  order by EllFormaTeljesNev,CimzettNev";
            // The header needs the row count and the totals, so slot 0 holds a placeholder and is
            // overwritten after the loop.
            sorok.Add("<Első sor. Csak a végén lesz kitöltve.>");
            try
            {
                Double eredeti = 0.0;
                Double masolat = 0.0;
                DataTable DSFej = DBFuncs.getValueFromSql<DataTable>(Det_SQLStr, null, null, null);
                foreach (DataRow dr in DSFej.Rows)
                {
                    tetelFajlBe = dr["CimzettID"].ToString().RPAD(24, ' ');
                    // A name longer than 24 characters fills two fields. For a 30-character name,
                    // the first 24 characters go into the first field and the remaining 6 go
                    // through RPAD(24). Shorter names get a blank second field.
                    if (dr["CimzettNev"].ToString().Length > 24)
                    {
                        tetelFajlBe += dr["CimzettNev"].ToString().Substring(0, 24);
                        tetelFajlBe += dr["CimzettNev"].ToString().Substring(24).RPAD(24, ' ');
                    }
                    else
                    {
                        tetelFajlBe += dr["CimzettNev"].ToString().RPAD(24, ' ');
                        tetelFajlBe += "".LPAD(24, ' ');
                    }
                    tetelFajlBe += dr["TelepulesNev"].ToString().RPAD(24, ' ');
                    tetelFajlBe += (dr["UtcaNev"].ToString() + ' ' + dr["CimzettHazszam"].ToString()).RPAD(24, ' ');
                    tetelFajlBe += dr["IrSzam"].ToString().RPAD(4, ' ');
                    // Convert.ToInt32 rounds a double to the nearest integer, with halves going to
                    // the even value: 1234.5 gives 1234 and 1235.5 gives 1236.
                    tetelFajlBe += Convert.ToInt32(Double.Parse(dr["Kifizetendo"].ToString())).ToString().LPAD(9, '0');
                    tetelFajlBe += "".LPAD(6, '0');
                    tetelFajlBe += dr["Kozlemeny1"].ToString().RPAD(10, ' ');
                    tetelFajlBe += dr["Kozlemeny2"].ToString().RPAD(10, ' ');
                    tetelFajlBe += dr["Kozlemeny3"].ToString().RPAD(10, ' ');
                    tetelFajlBe += "0";
                    tetelFajlBe += "000000";
                    tetelFajlBe += "0000";
                    tetelFajlBe += "00000000";
                    tetelFajlBe += "".LPAD(12, '0');
                    // The same rounded integer is added to the total, so the header's sum matches
                    // the item lines.
                    eredeti += Convert.ToInt32(Double.Parse(dr["Kifizetendo"].ToString()));
                    sorok.Add(tetelFajlBe);
                }

                //Fej
                string Start_eleje;
                // The earlier check has already stopped the method when this setting is empty, so
                // the stored value is used here.
                string Ugyfelcode = (DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "ABCDEFGH") ?? "").RPAD(8, ' ');
                string Eredet_M;
                if (orig)
                    Eredet_M = "E";
                else
                    Eredet_M = "M";
                // Only the day of the year of the debit date is used; the 32nd day gives 32 before
                // padding to 3.
                string Napisorszama = System.DateTime.Parse(InputDateTerhelesDatuma.Text).DayOfYear.ToString().LPAD(3, '0');
                string Sorszam = InputTextNapiSorszam.Text.LPAD(2, '0');
                string Feladonyomtat;
                if (GraphicalCheckBoxFeladoNyomtat.Checked)
                    Feladonyomtat = "1";
                else
                    Feladonyomtat = "0";
                string Electra = "81";
                string Posta_PEK;
                if (GraphicalCheckBoxPEKNyomtat.Checked)
                    Posta_PEK = "1";
                else
                    Posta_PEK = "0";
                // The item count is the number of query rows, which is one per header-counted
                // line.
                string Darabszam = DSFej.Rows.Count.ToString().LPAD(6, '0');
                eredeti = (double)NumberAndCalculcateFuctions.Kerekit((decimal)eredeti, decimal.One, "kMath");
                // masolat is never added to, so MasolatOsszeg is all zeros and Osszsum equals
                // EredetiOsszeg.
                masolat = (double)NumberAndCalculcateFuctions.Kerekit((decimal)masolat, decimal.One, "kMath");
                string EredetiOsszeg = Convert.ToInt32(Double.Parse(eredeti.ToString())).ToString().LPAD(16, '0');
                string MasolatOsszeg = Convert.ToInt32(Double.Parse(masolat.ToString())).ToString().LPAD(12, '0');
                string Osszsum = Convert.ToInt32(Double.Parse((eredeti + masolat).ToString())).ToString().LPAD(16, '0');
                string Startfiller = "".LPAD(12, '0');
                string Feladoneve = Rlabel.RPAD(24, ' ');
                string Telefon = StringFunctions.TransformFunctions.CsakSzam(DropDownListHivatalSzamlaszam.SelectedItem.Text).RPAD(24, ' ');
                // The header fields are concatenated in a fixed order, with the sender name and
                // the digits from the selected account's text appended last.
                Start_eleje = Ugyfelcode + Eredet_M + Napisorszama + Sorszam + Feladonyomtat + Electra + Posta_PEK + Darabszam + EredetiOsszeg + MasolatOsszeg + Osszsum + Startfiller;
                Start_eleje += Feladoneve + Telefon;


                sorok[0] = Start_eleje;
                String TextFajl = Ugyfelcode + ".pom";
                string txstr = StringFunctions.TransformFunctions.ListToString(sorok);
                // The file is named after the padded client code, written under the application's
                // utalas folder with the IBM 852 code page, and offered as a link.
                StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "utalas\\" + TextFajl, txstr, Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/", TextFajl);
                MyMasterPage.setLinkUzenet("~/utalas/", TextFajl);
                result = true;
            }

            finally
            {
                // Runs whether the try block finished or threw, so this message is set either way,
                // while result stays false after an exception.
                if (orig)
                    MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else
                    MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return result;

        }
    }
}
