/*
 * Builds a bank transfer file and report queries from the rows that the master page's filter
 * selects. Page_Load binds the page to its EgyszeruUtalas master and wires both toolbar buttons on
 * every request. The send button writes a fixed-width file through CreateAllomany and, only if
 * that succeeds, asks the master to create a transaction. The print button stores a summary query,
 * and optionally a per-row detail query, for a popup report page. Both handlers take their WHERE
 * clause from MyMasterPage.GetWhereString, so the file and the report cover the same rows.
 */
using System;
using System.Data;
using kozszolgalati.pages.reg;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages {
    public partial class EgyszeruUtalasVolks : System.Web.UI.Page {

        /// <summary>
        /// Set at the start of every Page_Load, so every handler and CreateAllomany depend on
        /// Page_Load having run first.
        /// </summary>
        private EgyszeruUtalas MyMasterPage;

        protected void Page_Load(object sender, EventArgs e) {

            MyMasterPage = (EgyszeruUtalas)Master;
            Fuggvenyek.Control_Functions.setKotelezo(LabelHivatalSzamlaszam);
            // Runs on postbacks too, with IsPostBack passed along so the master can decide what to
            // rebuild.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");
            if (!IsPostBack) {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Defaults to today in yyyy.MM.dd form; CreateAllomany later parses this text with
                // DateTime.Parse to get the day of the year.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }
            // ASP.NET does not keep event subscriptions between requests, so both handlers are
            // attached again on every load.
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(this.AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(this.NyomtatasKepClick);

        }

        protected void AdatkuldesClick(Object sender, System.EventArgs e) {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid)) return;
            String oldWhere = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            String where = MyMasterPage.GetWhereString(false);
            // A false result, such as a missing customer id or a bad day sequence number, stops
            // the send before any transaction is created.
            if (!CreateAllomany(where, true)) return;
            MyMasterPage.CreateTranzakcio(where,1);
        }

        protected void NyomtatasKepClick(Object sender, System.EventArgs e) {
            String oldWhere = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            String where = MyMasterPage.GetWhereString(false);
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid)) return;

            int tipusID;
            // If the selected value does not parse, tipusID stays 0 and the lookup uses ID 0.
            int.TryParse(DropDownListHivatalSzamlaszam.SelectedValue, out tipusID);
            string o = DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + tipusID, null, "utaloneve", false, null);
            Session[StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = o;

            String alairasok = MyMasterPage.GetAlairasok();

            String kozlemeny= GraphicalCheckBoxKozlemeny.Checked? "Közlemény":"";

            // One summary row: the row count, the sum of the Kif_mezo column, the signatures with
            // single quotes doubled so they stay inside the SQL literal, and either "Közlemény" or
            // an empty string.
            String szulsql = "Select COUNT(*) fo, sum(B." + MyMasterPage.Kif_mezo + ") osszeg,'" + (alairasok ?? "").Replace("'", "''") + "' as alairasok, '"+kozlemeny+"' as kozlemeny from PugyTetelekWebViewFirst B where " + where;
            System.Data.SqlClient.SqlCommand commandSzul = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand commandMain = new System.Data.SqlClient.SqlCommand();
            commandMain.CommandText = szulsql;
            Store.storeReportSummary(Page, "", WebIKSZ.getModulIDStat().ToString(), commandMain);

            // Only this branch stores the detail query and opens the report popup.
            if (GraphicalCheckBoxAtadojegyzek.Checked) {
                String szulsql2 = "select B.EllFormaTeljesNev";
                // In per-jogcim mode the jogcim name is appended below the form name, separated by
                // a <br/>, and the column keeps the EllFormaTeljesNev alias.
                if (MyMasterPage.GetJogcimenkent())
                    szulsql2 += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";

                szulsql2 += ",B.CimzettNevSzul as CimzettNev, B.UtalasCim ,  ";

                szulsql2 += "dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam, convert(VARCHAR(10),B.EsedekesDatum,102) AS Esedekes, B." + MyMasterPage.Kif_mezo + " as Kifizetendo,'HUF' AS Penznem  ";


                // The rank restarts for each EllFormaTeljesNev group; per-jogcim mode also orders
                // by jogcim name inside the group.
                if (!MyMasterPage.GetJogcimenkent()) {
                    szulsql2 += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank";
                } else {
                    szulsql2 += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, B.CimzettNevSzul) AS rank";
                }

                if(GraphicalCheckBoxKozlemeny.Checked)
                    szulsql2 += ",isnull(B.Kozlemeny1,'')+'<br/>'+isnull(B.Kozlemeny2,'')+'<br/>'+isnull(B.Kozlemeny3,'') ";
                else
                    szulsql2 += ",'' ";

                // The leading "Kozlemeny" here is the alias for whichever expression the previous
                // branch appended.
                szulsql2 += "Kozlemeny from PugyTetelekWebViewFirst B where " + where;
                commandSzul.CommandText = szulsql2;
                Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), commandSzul);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }
        }

        public bool CreateAllomany(String Wsql, bool orig) {
            String p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, k;
            List<String> sorok = new List<string>();
            double osszesen, fo;
            String filename;
            bool eredmeny = false;
            int napiSorszam;

            // Both checks must pass before any database read or file write happens.
            if (DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "") == "") {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            } else if (!Int32.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1) {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }

            int tipusID;
            int.TryParse(DropDownListHivatalSzamlaszam.SelectedValue, out tipusID);
            // Falls back to the full name from the current Reg when the type has no UtaloNeve.
            string utalonev = DBFuncs.getValueFromSql<string>("select isnull(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID=" + tipusID, null, "UtaloNeve", false, null);
            if (string.IsNullOrEmpty(utalonev)) {
                Reg reg = Reg.getCurrentReg(this);
                utalonev = reg.getFullNev();
            }
            // The left join keeps rows that fall in no fee band; the ordering fixes the line order
            // in the file.
            String sql = "select * from PugyTetelekWebViewFirst B left outer join PugyUtalvanyDij as U on (B." + MyMasterPage.Kif_mezo + " BETWEEN U.AlsoHatar and U.FelsoHatar) where " + Wsql + " order by EllFormaTeljesNev,CimzettNev";
            sorok.Add("<Első sor. Csak a végén lesz kitöltve.>");
            try {
                osszesen = 0;
                fo = 0;
                DataTable dt = DBFuncs.getValueFromSql<DataTable>(sql);
                foreach (DataRow r in dt.Rows) {
                    // When every value fits its width, each item line is 200 characters: five
                    // 24-character fields, then 4, 9, 6, three 10-character fields, 1, 6, 4, 8 and
                    // 12.
                    p3 = Extensions.RPAD(r["CimzettID"].ToString(), 24, ' ');
                    // Longer names spill into p5; for a 30-character name, p4 gets the first 24
                    // characters and p5 gets the other 6, padded to 24.
                    if (r["CimzettNev"].ToString().Length <= 24) {
                        p4 = Extensions.RPAD(r["CimzettNev"].ToString(), 24, ' ');
                        p5 = Extensions.LPAD("", 24, ' ');
                    } else {
                        p4 = r["CimzettNev"].ToString().Substring(0, 24);
                        p5 = Extensions.RPAD(r["CimzettNev"].ToString().Substring(24), 24, ' ');
                    }
                    p6 = Extensions.RPAD(r["TelepulesNev"].ToString(), 24, ' ');
                    p7 = Extensions.RPAD(r["UtcaNev"].ToString() + " " + r["CimzettHazszam"].ToString(), 24, ' ');

                    p8 = Extensions.RPAD(r["IrSzam"].ToString(), 4, ' ');
                    // Convert.ToInt32 rounds the amount to the nearest whole number, with ties
                    // going to the even one; 1234.5 becomes 1234, which pads to "000001234".
                    p9 = Extensions.LPAD(Convert.ToInt32(Double.Parse(r[MyMasterPage.Kif_mezo].ToString())).ToString(), 9, '0');
                    p10 = Extensions.LPAD("", 6, '0');
                    p13 = Extensions.RPAD(r["Kozlemeny1"].ToString(), 10, ' ');
                    p14 = Extensions.RPAD(r["Kozlemeny2"].ToString(), 10, ' ');
                    p15 = Extensions.RPAD(r["Kozlemeny3"].ToString(), 10, ' ');
                    p16 = "0";
                    p17 = "000000";
                    p18 = "0000";
                    p19 = "00000000";
                    p20 = Extensions.LPAD("", 12, '0');

                    k = p3 + p4 + p5 + p6 + p7 + p8 + p9 + p10 + p13 + p14 + p15 + p16 + p17 + p18 + p19 + p20;
                    // Adds the same rounded value that was written to the line, so the header
                    // total matches the sum of the item amounts.
                    osszesen = osszesen + Convert.ToInt32(Double.Parse(r[MyMasterPage.Kif_mezo].ToString()));
                    sorok.Add(k);
                }
                //első sor
                p1 = Extensions.RPAD(DBFuncs.Settings.GetStrDBParam("PugyUgyfelAzonosito", "ABCDEFGH"), 8, ' ');
                // AdatkuldesClick always passes true, so the send button writes "E".
                if (orig) p2 = "E"; else p2 = "M"; //első állomány
                // The 32nd day of the year gives "032".
                p3 = Extensions.LPAD(DateTime.Parse(InputDateTerhelesDatuma.Text).DayOfYear.ToString(), 3, '0'); //nap
                // Pads the raw text, so an entry of "3" gives "03".
                p4 = Extensions.LPAD(InputTextNapiSorszam.Text, 2, '0'); //napiSorszám
                if (GraphicalCheckBoxFeladoNyomtat.Checked) p5 = "1"; else p5 = "0"; //feladó nyomtat
                p6 = "81";
                if (GraphicalCheckBoxPEKNyomtat.Checked) p7 = "1"; else p7 = "0";
                // The item count comes from the same DataTable that produced the lines.
                p8 = Extensions.LPAD(dt.Rows.Count.ToString(), 6, '0'); //darabszám

                //összeg 1
                osszesen = (double)NumberAndCalculcateFuctions.Kerekit((decimal)osszesen, decimal.One, "kMath");
                fo = (double)NumberAndCalculcateFuctions.Kerekit((decimal)fo, decimal.One, "kMath");
                // p9 is the item total, p10 is fo, and p11 is their sum, padded to 16, 12 and 16
                // digits.
                p9 = Extensions.LPAD(Convert.ToInt32(Double.Parse(osszesen.ToString())).ToString(), 16, '0');
                p10 = Extensions.LPAD(Convert.ToInt32(Double.Parse(fo.ToString())).ToString(), 12, '0');
                p11 = Extensions.LPAD(Convert.ToInt32(Double.Parse((osszesen + fo).ToString())).ToString(), 16, '0');
                p12 = Extensions.LPAD("", 12, '0');

                // When the fields fit, the header is 80 characters, plus the two 24-character name
                // and account fields.
                k = p1 + p2 + p3 + p4 + p5 + p6 + p7 + p8 + p9 + p10 + p11 + p12;
                p18 = Extensions.RPAD(utalonev, 24, ' ');
                // Keeps only the digits of the selected account's display text.
                p19 = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(DropDownListHivatalSzamlaszam.SelectedItem.Text), 24, ' ');

                k = k + p18 + p19;

                sorok[0] = k;
                // The name comes from the padded customer id alone, so each run overwrites the
                // previous file of that customer.
                filename = p1 + ".pom";
                // Written under the application's utalas folder in IBM 852 encoding; the link set
                // next points to the same folder.
                StringFunctions.SaveCorrectFile((Page.Request).PhysicalApplicationPath + "utalas\\" + filename,
                    StringFunctions.TransformFunctions.ListToString(sorok), Fuggvenyek.Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/", filename);
                eredmeny = true;
            } finally {
                if (orig) MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült."); else MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return eredmeny;
        }
    }
}
