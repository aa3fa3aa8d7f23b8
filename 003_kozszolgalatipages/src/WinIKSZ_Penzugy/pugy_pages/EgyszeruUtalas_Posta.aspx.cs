/*
 * Exports the selected payable items as a fixed-width postal money order file, with a header line
 * of totals followed by one record per item, and prepares the matching print reports through the
 * EgyszeruUtalas master page. Each item's postal fee comes from the PugyUtalvanyDij band whose
 * limits enclose its amount, in both the file and the detail report. The send handler writes the
 * file and records the transaction only after the file succeeds. The print handler stores the
 * summary and detail queries before opening the report page.
 */
using System;
using System.Collections.Generic;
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
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using Microsoft.Web.Services2.Addressing;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class EgyszeruUtalasPosta : System.Web.UI.Page
    {
        private EgyszeruUtalas MyMasterPage;
        /// <summary>
        /// Query prefix to which callers append a numeric transfer type id. It returns the type's
        /// ElectraAzonosito, or the PugyUgyfelAzonosito setting when that column is null. The
        /// result is the sender identifier used in the header line and in the file name.
        /// </summary>
        public static string SQL_UTALASTIP_REC = "SELECT TOP 1 isnull(ElectraAzonosito, dbo.GetStrDBParam('PugyUgyfelAzonosito','') ) azon FROM PugyUtalasTipus WHERE PugyUtalasTipusID = ";

        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (EgyszeruUtalas)this.Page.Master;

            Control_Functions.setKotelezo(LabelHivatalSzamlaszam);

            // Runs on every request so the master can rebuild the grid and filter state on
            // postbacks as well.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Defaults the debit date only on the first load, so a date the user typed is
                // kept.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }

            // események
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(AdatkuldesClick);
            // Both clicks are attached on every load, since handlers added in code do not persist
            // between requests.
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

            if (!CreateAllomany(WSql, true)) return;

            // Reached only when CreateAllomany returned true, so no transaction is recorded for a
            // file that was not written.
            MyMasterPage.CreateTranzakcio(WSql, 1);
        }

        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            string Msql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string WSql = MyMasterPage.GetWhereString(false);
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
            {
                return;
            }
            // An empty selection gives an empty payer name; otherwise the id is parsed as a long
            // before it is placed in the SQL text.
            String UtaloNeve = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ?
                string.Empty
                : DBFuncs.getValueFromSql<String>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = "
                + long.Parse(DropDownListHivatalSzamlaszam.SelectedValue).ToString());
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNeve;

            string aly = MyMasterPage.GetAlairasok();
            string koz;
            if (GraphicalCheckBoxKozlemeny.Checked)
                koz = "Közlemény";
            else
                koz = "";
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
                strSQL += ",B.CimzettNevSzul+'<br/>'+";
                if (MyMasterPage.GetKellEllatasbanReszesulo()) strSQL += "B.UgyfelNev+'<br/>'+";
                // The recipient column stacks the name, the client name when the master asks for
                // the beneficiary, and the address, separated by <br/> so the report shows them on
                // separate lines.
                strSQL += "B.UtalasCim as CimzettNevSzul, convert(VARCHAR(10),B.EsedekesDatum,102) as EsedekesDatum,convert(VARCHAR(10), B." + MyMasterPage.Kif_mezo + ") as Kifizetendo,U.UtalvanyDij,'HUF' AS Penznem  ";
                strSQL += EgyszeruUtalasKP.plusRowNumber(MyMasterPage);
                if (GraphicalCheckBoxKozlemeny.Checked)
                    strSQL += ",isnull(B.Kozlemeny1,'')+'<br/>'+isnull(B.Kozlemeny2,'')+'<br/>'+isnull(B.Kozlemeny3,'') ";
                else
                    strSQL += ",'' ";
                // The left join attaches the fee band whose lower and upper limits enclose the
                // payable amount, which supplies the UtalvanyDij column.
                strSQL += "Kozlemeny from PugyTetelekWebViewFirst B left outer join PugyUtalvanyDij as U on (B." + MyMasterPage.Kif_mezo + " BETWEEN U.AlsoHatar and U.FelsoHatar) where " + WSql;
                cmd.CommandText = strSQL;
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);

                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruPostaRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }

        /// <summary>
        /// Validates the sender identifier, the daily serial and the payer name, then writes detail
        /// records followed by a header record. It returns false, without writing anything, at the
        /// first check that fails.
        /// </summary>
        public bool CreateAllomany(string Wsql, bool orig)
        {
            string hansor, hanyas, napisorszam, KellETV, KellFizetesiMod, TerheloSzlaszam,
                telepod, gyujto, Telepules, Utca, Ir, Kif, Utalvany, Kozl1, Kozl2, Kozl3, CalendarDatum,
                Maszknev, Maszkcim, line1, UtaloAzonosito, Kulcs,
                uresEA;
            List<string> kimenet = new List<string>();
            string allomany;
            bool b = false //hiba - f
                 ; //0 - helyes
            string Utalo_;
            // A blank result here stops the method, so the later long.Parse of the same selected
            // value only runs on a non-empty selection.
            Utalo_ = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ?
                string.Empty
                : DBFuncs.getValueFromSql<string>(EgyszeruUtalasPosta.SQL_UTALASTIP_REC + long.Parse(DropDownListHivatalSzamlaszam.SelectedValue).ToString());
            if (string.IsNullOrWhiteSpace(Utalo_))
            {
                MyMasterPage.setLabelUzenet(EgyszeruUtalasOTPFiok.NONE_TECHAZON);
                return false;
            }
            int napiSorszam;
            // The daily serial must be a whole number of at least 1; the header pads it to two
            // digits, e.g. "3" becomes "03".
            if (!int.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }
            string Utalo = DBFuncs.getValueFromSql<string>("select isnull(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID="
                + long.Parse(DropDownListHivatalSzamlaszam.SelectedValue).ToString());
            // When the transfer type has no payer name, the current registration's full name is
            // used, and the method stops only if that is empty too.
            if (Utalo == "")
            {
                Reg aktReg = reg.Reg.getCurrentReg(this);
                Utalo = aktReg.getFullNev();
                if (Utalo == "")
                {
                    MyMasterPage.setLabelUzenet("Nincs megadva az Utaló neve! Utalás előtt állítsa be a Törzsadat/Pénzügy/Utalástípus menüben!");
                    return false;
                }
            }
            // Every item needs a matching fee band, because each row's UtalvanyDij is parsed as a
            // number below.
            string SQL = "select * from PugyTetelekWebViewFirst B left outer join PugyUtalvanyDij as U on (B." + MyMasterPage.Kif_mezo + " BETWEEN U.AlsoHatar and U.FelsoHatar) where "
                + Wsql + " order by EllFormaTeljesNev,CimzettNev";

            // This placeholder reserves index 0 for the header, which needs totals that are known
            // only after the loop.
            kimenet.Add("<Első sor. Csak a végén lesz kitöltve.>");
            try
            {
                // Running totals of the rounded item amounts (ei) and fees (ev).
                double ei = 0;
                double ev = 0;

                System.Data.DataTable dt = DBFuncs.getValueFromSql<System.Data.DataTable>(SQL);
                foreach (DataRow dr in dt.Rows)
                {
                    hanyas = Extensions.RPAD(dr["CimzettID"].ToString(), 24, ' ');

                    // Names of up to 24 characters fill the first field and leave the second
                    // blank; a longer name is split, e.g. a 30-character name gives its first 24
                    // characters, then the last 6 followed by 18 spaces.
                    if (dr["CimzettNev"].ToString().Length <= 24)
                    {
                        telepod = Extensions.RPAD(dr["CimzettNev"].ToString(), 24, ' ');
                        gyujto = Extensions.LPAD("", 24, ' ');
                    }
                    else
                    {
                        telepod = dr["CimzettNev"].ToString().Substring(0, 24);
                        gyujto = Extensions.RPAD(dr["CimzettNev"].ToString().Substring(24), 24, ' ');
                    }

                    Telepules = Extensions.RPAD(dr["TelepulesNev"].ToString(), 24, ' ');
                    Utca = Extensions.RPAD(dr["UtcaNev"].ToString() + " " + dr["CimzettHazszam"].ToString(), 24, ' ');
                    Ir = Extensions.RPAD(dr["IrSzam"].ToString(), 4, ' ');
                    // The amount is rounded to a whole number and zero-padded to 9, e.g. 15000
                    // becomes "000015000"; the fee is padded to 6, e.g. 250 becomes "000250".
                    Kif = Extensions.LPAD(Convert.ToInt32(double.Parse(dr[MyMasterPage.Kif_mezo].ToString())).ToString(), 9, '0');
                    Utalvany = Extensions.LPAD(Convert.ToInt32(double.Parse(dr["UtalvanyDij"].ToString())).ToString(), 6, '0');
                    Kozl1 = Extensions.RPAD(dr["Kozlemeny1"].ToString(), 10, ' ');
                    Kozl2 = Extensions.RPAD(dr["Kozlemeny2"].ToString(), 10, ' ');
                    Kozl3 = Extensions.RPAD(dr["Kozlemeny3"].ToString(), 10, ' ');
                    // After the three 10-character notices, each record ends with fixed zero
                    // fields of widths 1, 6, 4, 8 and 12.
                    KellETV = "0";
                    KellFizetesiMod = "000000";
                    TerheloSzlaszam = "0000";
                    CalendarDatum = "00000000";
                    uresEA = Extensions.LPAD("", 12, '0');
                    line1 = hanyas + telepod + gyujto + Telepules + Utca + Ir + Kif + Utalvany + Kozl1 + Kozl2 + Kozl3 + KellETV + KellFizetesiMod + TerheloSzlaszam + CalendarDatum + uresEA;

                    // The totals add the same rounded values that go into the records, so the
                    // header sums agree with the lines.
                    ei += Convert.ToInt32(double.Parse(dr[MyMasterPage.Kif_mezo].ToString()));
                    ev += Convert.ToInt32(double.Parse(dr["UtalvanyDij"].ToString()));
                    kimenet.Add(line1);
                }
                // The sender identifier padded to 8 opens the header and later forms the base of
                // the file name.
                hansor = Extensions.RPAD(Utalo_, 8, ' ');
                // The record type is E for an original file and M for a copy.
                if (orig)
                    hanyas = "E";
                else
                    hanyas = "M";
                napisorszam = Extensions.LPAD(System.DateTime.Parse(InputDateTerhelesDatuma.Text).DayOfYear.ToString(), 3, '0');
                telepod = Extensions.LPAD(InputTextNapiSorszam.Text, 2, '0');
                if (GraphicalCheckBoxFeladoNyomtat.Checked)
                    gyujto = "1";
                else
                    gyujto = "0";
                Telepules = "81"; // Feladó tipusa = Hivatal 
                String FeladoEngedelyRendelkezese;
                if (GraphicalCheckBoxPEKNyomtat.Checked)
                {
                    FeladoEngedelyRendelkezese = "1";
                }
                else
                {
                    FeladoEngedelyRendelkezese = "0";
                }
                // The record count is padded to 6 digits, e.g. 42 rows give "000042".
                Utca = Extensions.LPAD(dt.Rows.Count.ToString(), 6, '0');
                ei = (double)Fuggvenyek.NumberAndCalculcateFuctions.Kerekit((decimal)ei);
                ev = (double)Fuggvenyek.NumberAndCalculcateFuctions.Kerekit((decimal)ev);
                // Total amount to 16 digits, total fee to 12, and their sum to 16; e.g. 15000 and
                // 250 give "0000000000015000", "000000000250" and "0000000000015250".
                Ir = Extensions.LPAD(Convert.ToInt32(double.Parse(ei.ToString())).ToString(), 16, '0');
                Kif = Extensions.LPAD(Convert.ToInt32(double.Parse(ev.ToString())).ToString(), 12, '0');
                Utalvany = Extensions.LPAD(Convert.ToInt32(double.Parse((ei + ev).ToString())).ToString(), 16, '0');
                Kozl1 = Extensions.LPAD("", 12, '0');
                Maszknev = Extensions.RPAD(Utalo ?? "", 24, ' ');
                Maszkcim = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(DropDownListHivatalSzamlaszam.SelectedItem.Text) ?? "", 24, ' ');
                line1 = hansor + hanyas + napisorszam + telepod + gyujto + Telepules + FeladoEngedelyRendelkezese + Utca + Ir + Kif + Utalvany + Kozl1;
                // When the Electra box is ticked, the payer name and the debit account are
                // appended at 24 characters each.
                if (GraphicalCheckBoxElectra.Checked)
                    line1 += Maszknev + Maszkcim;

                // The finished header replaces the placeholder at the top of the file.
                kimenet[0] = line1;
                UtaloAzonosito = hansor;
                // The file extension comes from the PugyPEKKit setting, with ".TXT" when it is
                // blank and a dot added when it lacks one; e.g. "PEK" becomes ".PEK". The padded
                // identifier keeps its spaces, so "AB12" gives "AB12    .TXT".
                Kulcs = Fuggvenyek.DBFuncs.Settings.GetStrDBParam("PugyPEKKit", ".TXT");
                if (string.IsNullOrWhiteSpace(Kulcs))
                {
                    Kulcs = ".TXT";
                }
                if (Kulcs[0] != '.')
                {
                    Kulcs = "." + Kulcs;
                }
                UtaloAzonosito += Kulcs;
                allomany = Fuggvenyek.StringFunctions.TransformFunctions.ListToString(kimenet);
                // Saved under the application's utalas folder in the IBM 852 code page, and then
                // offered to the user as a link.
                StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "utalas\\" + UtaloAzonosito, allomany, Fuggvenyek.Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/", UtaloAzonosito);
                b = true;
            }
            finally
            {
                // Runs on success and also when an exception escapes; orig picks the original or
                // the copy wording.
                if (orig)
                    MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else
                    MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return b;
        }
    }
}
