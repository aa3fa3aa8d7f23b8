/*
 * Builds two fixed-width files from the grouped payment rows selected in the master page grid, and
 * prepares report queries for printing those rows. Page_Load binds the master page. The master
 * page supplies the where clause, the grouping fields, the amount column and the remark columns
 * spliced into SQL over PugyTetelekWebViewFirst. The send button runs CreateAllomany, which first
 * writes a C file holding only the padded account of the selected transfer type, then a T file
 * with one line per result row. Only if CreateAllomany returns true does the send button ask the
 * master page to create the transaction.
 */
#region USINGS
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using System.Data.SqlClient;
using System.Data;
using static kozszolgalati.Classes.ServerVariables;
using System.ServiceModel;
using kozszolgalati.Classes;
using static kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.OsszevontUtalasOTPFiok;
using System.Runtime.Remoting.Messaging;
using System.IO;
using static Fuggvenyek.Constants;
using kozszolgalati.pages.reg;
using System.Text.RegularExpressions;
using kozszolgalati.pages.WinIKSZ_Penzugy;
#endregion USINGS

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class OsszevontUtalasOTPTerminal : Page
    {
        /// <summary>
        /// Assigned in Page_Load on every request. Postback click events run after Load, so the
        /// handlers always find it set.
        /// </summary>
        private OsszevontUtalas MyMasterPage;

        #region Egyéb események

        /// <summary>
        /// Oldalbetöltődési esemény.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the account label is marked here; this page has no group-order field.
            Control_Functions.setKotelezo(new Control[] { LabelHivatalSzamlaszam });

            MyMasterPage = (OsszevontUtalas)Page.Master;
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, 4, 5);
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                ///Dátumok feltöltése
                InputDateTerhelesDatuma.Text = InputDateEloallitasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }
            // Each postback creates a new page instance, so the handlers must be attached again on
            // every request; attaching them only on first load would leave the buttons without
            // handlers.
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(NyomtatasKepClick);
        }
        #endregion Egyéb események

        #region Gombesemény
        /// <summary>
        /// Gomb lenyomási eseménye.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
            {
                return;
            }

            string Wsql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            Wsql = MyMasterPage.GetWhereString();

            string esedek_fmezo = "";
            string group_fields = "";
            string osszevonasok = MyMasterPage.GetOsszevonasMertek(out esedek_fmezo, out group_fields);
            // ISNULL turns a NULL name into '', so the fallback below covers both NULL and empty
            // names.
            string tr_kod = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ? string.Empty : DBFuncs.getValueFromSql<string>("SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID=" +
                DropDownListHivatalSzamlaszam.SelectedValue, null, "UtaloNeve", false, null, 300000);
            if (tr_kod == "")
            {
                // Without a stored sender name, the full name from the current Reg is used.
                Reg reg = Reg.getCurrentReg(this);
                tr_kod = reg.getFullNev();
            }
            Session[ReportFunctions.SESSION_UTALO_NEVE] = tr_kod;
            string rn_mezok;
            string bontasok = MyMasterPage.GetBontasok(out rn_mezok, GraphicalCheckBoxKozlemeny.Checked);
            string alairasok = MyMasterPage.GetAlairasok();
            string sql_fomezok = "Select COUNT( distinct B.CimzettID) fo, sum(B." + MyMasterPage.Kif_mezo + ") osszeg,'" + alairasok + "' as alairasok, " +
                "'" + rn_mezok + "' as kozlemeny, 1 as osszevont from PugyTetelekWebViewFirst B where " + Wsql;
            SqlCommand esedekStat = new SqlCommand();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql_fomezok;
            ServerVariables.Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);
            // Only when GraphicalCheckBoxAtadojegyzek is ticked is the per-recipient query stored
            // and the report popup opened; otherwise only the summary is stored.
            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // group_fields is placed in front of the fixed GROUP BY list, so when it is not
                // empty it must end with a comma.
                sql_fomezok = "select B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam," +
                esedek_fmezo + " AS Esedekes ,'' AS rank,sum(B." + MyMasterPage.Kif_mezo + ") as Kifizetendo,B.Penznem," + bontasok +
                " from PugyTetelekWebViewFirst B Where " + Wsql +
                " Group by " + group_fields + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam ";
                esedekStat.CommandText = sql_fomezok;
                ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), esedekStat);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }

        /// <summary>
        /// Gomb lenyomási eseménye.
        /// </summary>
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
            {
                return;
            }
            string Tamogatasok = Session[EgyszeruUtalas.SESSION_KTamogatasok].ToString();
            string Klist = MyMasterPage.GetTamList();
            string esedek_fmezo = "";
            string group_fields = "";
            string osszevonasok = MyMasterPage.GetOsszevonasMertek(out esedek_fmezo, out group_fields);
            string Wsql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            Wsql = MyMasterPage.GetWhereString();
            // The transaction is created only if both files were written.
            if (!CreateAllomany(Wsql, true)) return;

            MyMasterPage.CreateTranzakcio(Wsql, 3);
        }
        #endregion Gombesemény

        #region Fájl állomány létrehozás
        /// <summary>
        /// Returns true only after both files were saved. orig only chooses the completion message.
        /// </summary>
        public bool CreateAllomany(string Wsql, bool orig) // True - eredeti, false - másolati
        {
            string O_azon;
            string S1_fajl_utalas_id;
            string O_bankszamla_merete_tip;
            string T_terh_datum;
            string T_tetel_tipus;
            bool szamla_nelkul;
            string T_cimzett_szamla, T_cimzett_nev, T_osszeg, T_valuta, T_kozlemeny, T_cim, T_telepules;
            string T_irszam_telepules;
            string sor = "";
            List<string> alldata = new List<string>();
            bool ret = false;
            // Stops before any file is written unless the database setting PugyTechnikaiAzonosito
            // is non-empty.
            if (DBFuncs.Settings.GetStrDBParam("PugyTechnikaiAzonosito", "") == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            }

            int napiSorszam;
            if (!Int32.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }

            // The same sender-name lookup and Reg fallback as for printing.
            string UtKULDD_NEVE = DBFuncs.getValueFromSql<string>("SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID=" +
                DropDownListHivatalSzamlaszam.SelectedValue, null, "UtaloNeve", false, null, 300000);
            if (UtKULDD_NEVE == "")
            {
                Reg reg = Reg.getCurrentReg(this);
                UtKULDD_NEVE = reg.getFullNev();
            }
            string esedek_fmezo = "";
            string group_fields = "";
            string osszevonasok = MyMasterPage.GetOsszevonasMertek(out esedek_fmezo, out group_fields);
            string Utkozlemeny = MyMasterPage.GetUtKozlem();
            // KifizetendoKerek sums the master page's amount column and is the value written to
            // the file. The ORDER BY sets the line order.
            string SqlOTP = "select B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,B.TelepulesNev,B.IrSzam,sum(B." + MyMasterPage.Kif_mezo + ") KifizetendoKerek, sum(B.Kifizetendo) Kifizetendo," + Utkozlemeny +
                " from PugyTetelekWebViewFirst B Where " + Wsql +
                " Group by " + group_fields + " B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,B.TelepulesNev,B.IrSzam,B.EllFormaTeljesNev " +
                " order by EllFormaTeljesNev,CimzettNev";

            try
            {
                // The C file name is "C", the padded day number and ".dat".
                O_azon = "C" + InputTextNapiSorszam.Text.LPAD(2) + ".dat";
                S1_fajl_utalas_id = (TransformFunctions.CsakSzam(FirstWord(DropDownListHivatalSzamlaszam.SelectedItem.Text)));
                // The DropDownListSzlaSzamKieg value picks the padding character: "0" pads with
                // zeros, any other value with spaces.
                if (DropDownListSzlaSzamKieg.SelectedValue == "0") O_bankszamla_merete_tip = "0";
                else
                    O_bankszamla_merete_tip = " ";
                // A ticked box pads to 24 characters, otherwise to 16. Example: a 16-character
                // account with "0" selected gets eight '0' characters appended when ticked, and is
                // unchanged when not.
                if (GraphicalCheckBoxSzlaSzamKieg.Checked)
                    S1_fajl_utalas_id = S1_fajl_utalas_id.RPAD(24, O_bankszamla_merete_tip[0]);
                else
                    S1_fajl_utalas_id = S1_fajl_utalas_id.RPAD(16, O_bankszamla_merete_tip[0]);
                alldata.Add(S1_fajl_utalas_id);
                // The value from getCurrentDatabase names the subfolder under utalas; the folder
                // is created if it does not exist yet.
                string nap = Fuggvenyek.getCurrentDatabase();
                if (!Directory.Exists(Page.Request.PhysicalApplicationPath + "utalas\\" + nap + "\\"))
                {
                    Directory.CreateDirectory(Page.Request.PhysicalApplicationPath + "utalas\\" + nap + "\\");
                }

                string masfileba = TransformFunctions.ListToString(alldata);
                StringFunctions.SaveCorrectFile(Page.Request.PhysicalApplicationPath + "utalas\\" + nap + O_azon, masfileba, global::Fuggvenyek.Constants.CodePage.ibm852);

                MyMasterPage.setLink2Uzenet("~/utalas/" + nap, O_azon);
                MyMasterPage.setLink2Uzenet("~/utalas/" + nap, O_azon);

                // The second file reuses O_azon and alldata. Clear drops the C line, so the T file
                // holds only recipient lines.
                O_azon = "T" + InputTextNapiSorszam.Text.LPAD(2) + ".dat";
                alldata.Clear();
                T_terh_datum = DateTime.Parse(InputDateTerhelesDatuma.Text).ToString("yyyyMMdd");
                T_tetel_tipus = DropDownListTetelTipus.SelectedValue;
                // Item types 3 and 4 are written without a recipient account, and with shorter
                // remark, address and locality parts.
                if (T_tetel_tipus == "3" || T_tetel_tipus == "4") szamla_nelkul = true;
                else szamla_nelkul = false;
                DataTable DT = DBFuncs.getValueFromSql<DataTable>(SqlOTP, null, null);
                foreach (DataRow R in DT.Rows)
                {
                    if (szamla_nelkul) T_cimzett_szamla = "".RPAD(24);
                    else T_cimzett_szamla = TransformFunctions.CsakSzam(R["CimzettSzamlaSzam"].ToString()).RPAD(24);
                    T_cimzett_nev = R["CimzettNev"].ToString().RPAD(32);
                    // Rounded to the nearest whole number, with halves going to even, and "00"
                    // appended. Example: 1234.6 becomes 1235, written as "1235" padded to 12
                    // characters and followed by "00".
                    T_osszeg = Convert.ToInt32(double.Parse(R["KifizetendoKerek"].ToString())).ToString().LPAD(12) + "00";
                    T_valuta = "HUF";
                    T_kozlemeny = R["Kozlemeny1"].ToString() + " " + R["Kozlemeny2"].ToString();
                    // For these item types the two remark lines are cut to 30 characters before
                    // padding to 32.
                    if (szamla_nelkul && T_kozlemeny.Length > 30) T_kozlemeny = T_kozlemeny.Substring(0, 30);
                    T_kozlemeny = T_kozlemeny.RPAD(32);
                    if (szamla_nelkul)
                    {
                        string hazszam = R["CimzettHazszam"].ToString();
                        T_cim = R["UtcaNev"].ToString();
                        // Example: house number "12" gives a limit of 24 - 2 + 1 = 23, so a
                        // 30-character street keeps 23 characters. Street, space and "12" then
                        // make 26 characters, padded to 32.
                        if (T_cim.Length > 24 - hazszam.Length + 1) T_cim = T_cim.Substring(0, 24 - hazszam.Length + 1);
                        T_cim = (T_cim + " " + hazszam).RPAD(32);
                    }
                    else
                        T_cim = (R["UtcaNev"].ToString() + " " + R["CimzettHazszam"].ToString()).RPAD(32);
                    T_telepules = R["TelepulesNev"].ToString().RPAD(32);
                    // Appending four spaces and taking four characters always yields exactly four:
                    // "1051" stays, "" becomes four spaces, and longer codes are cut. The locality
                    // was padded to 32 first, which keeps Substring(0, 20) and Substring(0, 22) in
                    // range.
                    if (szamla_nelkul)
                        T_irszam_telepules = (R["IrSzam"].ToString() + "    ").Substring(0, 4) + " " + T_telepules.Substring(0, 20);
                    else
                        T_irszam_telepules = (R["IrSzam"].ToString() + "    ").Substring(0, 4) + " " + T_telepules.Substring(0, 22);
                    // 4 + 1 + 20 = 25 characters are padded to 27, and 4 + 1 + 22 = 27 already
                    // fit. The 2-character country code and 3-character code from settings,
                    // defaulting to "HU" and "000", follow and complete 32 characters.
                    T_telepules = T_irszam_telepules.RPAD(27);
                    T_telepules += DBFuncs.Settings.GetStrDBParam("PUGY_OTPT_ORSZAGKOD", "HU").RPAD(2);
                    T_telepules += DBFuncs.Settings.GetStrDBParam("PUGY_OTPT_JOGCIM", "000").RPAD(3);
                    // Field order of a T line: debit date, item type, account, name, amount,
                    // currency, remark, address, then the locality block.
                    sor = T_terh_datum + T_tetel_tipus + T_cimzett_szamla + T_cimzett_nev + T_osszeg + T_valuta + T_kozlemeny + T_cim + T_telepules;
                    alldata.Add(sor);
                }
                masfileba = TransformFunctions.ListToString(alldata);
                // Saved next to the C file in the same IBM 852 code page.
                StringFunctions.SaveCorrectFile(Page.Request.PhysicalApplicationPath + "utalas\\" + nap + O_azon, masfileba, global::Fuggvenyek.Constants.CodePage.ibm852);
                MyMasterPage.setLinkUzenet("~/utalas/" + nap, O_azon);
                MyMasterPage.setLinkUzenet("~/utalas/" + nap, O_azon);
                ret = true;
            }
            finally
            {
                // Runs in finally, after both files and their links have been set in the try
                // block.
                if (orig) MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return ret;
        }
        #endregion Fájl állomány létrehozás
    }
}
