/*
 * Builds a fixed-width transfer file from the grouped payment rows selected in the master page
 * grid, and prepares report queries for printing those rows. Page_Load binds the master page. The
 * master page supplies the where clause, the grouping fields and the amount column that both
 * button handlers splice into SQL over PugyTetelekWebViewFirst. The send button calls
 * CreateAllomany, which writes a header record, one record per result row and a trailer record,
 * and only when that returns true asks the master page to create the transaction. The value pair
 * of TextBoxInPairsCsopMegB is kept in a cookie between visits: ButtonOK_Click writes it and
 * Page_Init reads it back.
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
using static Fuggvenyek.Constants;
using kozszolgalati.pages.reg;
using System.Text.RegularExpressions;
using kozszolgalati.pages.WinIKSZ_Penzugy;
#endregion USINGS

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class OsszevontUtalasOTPFiok : Page
    {
        /// <summary>
        /// Assigned in Page_Load on every request. The click handlers and CreateAllomany rely on
        /// it, which works because postback click events are raised after Load.
        /// </summary>
        private OsszevontUtalas MyMasterPage;

        #region Egyéb események

        /// <summary>
        /// A csoportos megbízás jogcímének visszatöltése a sütiből.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                // Only the first load restores from the cookie, so on postbacks the control keeps
                // its posted value.
                if (!IsPostBack)
                {
                    // The cookie value has the form "TextId|Text", as ButtonOK_Click writes it. A
                    // missing cookie gives null and skips the restore.
                    string jogcimValues = Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB] != null ? Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] : null;

                    if (!string.IsNullOrEmpty(jogcimValues))
                    {
                        // A value without '|' makes values[1] throw after TextId is already set.
                        // The empty catch absorbs this, and the page still loads.
                        string[] values = jogcimValues.Split('|');
                        TextBoxInPairsCsopMegB.TextId = values[0];
                        TextBoxInPairsCsopMegB.Text = values[1];
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Oldalbetöltődési esemény.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Control_Functions.setKotelezo(new Control[] { LabelHivatalSzamlaszam, LabelCsopMegB });

            MyMasterPage = (OsszevontUtalas)Page.Master;
            // Runs on every request and passes IsPostBack, so the master page can tell the first
            // load from later postbacks.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, 4, 5);
            if (!IsPostBack)
            {
                // The dates are filled only on first load, in the yyyy.MM.dd form that
                // CreateAllomany later passes to DateTime.Parse.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                ///Dátumok feltöltése
                InputDateTerhelesDatuma.Text = InputDateEloallitasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }
            // Each postback creates a new page instance, so the handlers must be attached again on
            // every request; attaching them only on first load would leave the buttons without
            // handlers.
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(NyomtatasKepClick);

            // The popup is wired again, and its OK handler attached again, for the same reason as
            // the buttons above.
            PopupCsoportosMegb.myInit(BrowseButtonCsopMegB, "PugyCsoportosMegbizasJogcime", TextBoxInPairsCsopMegB, null, MyMasterPage.getMyMasterPage().getMasterControl().getPanelBTN());
            PopupCsoportosMegb.ButtonOK.Click += new ImageClickEventHandler(ButtonOK_Click);
        }

        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            // Only a non-empty text is saved, so an empty field leaves the previously stored
            // cookie as it was.
            if (TextBoxInPairsCsopMegB.Text.Length > 0)
            {
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] = TextBoxInPairsCsopMegB.TextId + "|" + TextBoxInPairsCsopMegB.Text;
                // An expiry of DateTime.MaxValue makes the cookie persistent instead of lasting
                // only for the browser session.
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB].Expires = DateTime.MaxValue;
            }
        }
        #endregion Egyéb események

        #region Gombesemény

        /// <summary>
        /// Gomb lenyomási eseménye.
        /// </summary>
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            // Stops when the master page rejects the current grid contents.
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid))
            {
                return;
            }

            string Wsql = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            Wsql = MyMasterPage.GetWhereString();

            string esedek_fmezo = "";
            string group_fields = "";
            string osszevonasok = MyMasterPage.GetOsszevonasMertek(out esedek_fmezo, out group_fields);

            // The transaction is created only after the file was written. Every early return
            // inside CreateAllomany gives false and skips it.
            if (!CreateAllomany(Wsql, true)) return;

            MyMasterPage.CreateTranzakcio(Wsql, 2);
        }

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
            // With no account selected the name stays empty; otherwise utaloneve of the selected
            // PugyUtalasTipus row is stored in the session.
            string tr_kod = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ? string.Empty : DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " +
                DropDownListHivatalSzamlaszam.SelectedValue, null, "utaloneve", false, null, 300000);
            Session[ReportFunctions.SESSION_UTALO_NEVE] = tr_kod;
            string rn_mezok;
            string bontasok = MyMasterPage.GetBontasok(out rn_mezok, GraphicalCheckBoxKozlemeny.Checked);
            string alairasok = MyMasterPage.GetAlairasok();
            // Summary query: the number of distinct recipients, the total of the master page's
            // amount column, and the signature and remark texts embedded as literal columns.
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
                // empty it must end with a comma for the SQL to be valid.
                sql_fomezok = "select B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam," +
                esedek_fmezo + " AS Esedekes ,'' AS rank,sum(B." + MyMasterPage.Kif_mezo + ") as Kifizetendo,B.Penznem," + bontasok +
                " from PugyTetelekWebViewFirst B Where " + Wsql +
                " Group by " + group_fields + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam";
                esedekStat.CommandText = sql_fomezok;
                ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), esedekStat);
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }
        #endregion Gombesemény

        #region Fájl állomány létrehozás
        /// <summary>
        /// Returns true only after the file was saved. orig only chooses which completion message
        /// is shown.
        /// </summary>
        public bool CreateAllomany(string Wsql, bool orig) // True - eredeti, false - másolati
        {
            string B1_technikai_azonositoszam, B1_fiok, OIS;
            string B1_konyvelesi_datum;
            string B2_nap_sorszam;
            string B3_parositatlan_sorszam = "", B3_szamlaszam = "";
            string B4_terh_datum;
            string B5_tikos_jelleg = "", B5_paritas_tetelszam = "";
            string B5_pszom_azonosito = "";
            string B8_jogcim_kod;
            string B8_rover_azonosito = "";
            string B8_eu_elkulonit_kod = "";
            string B8_filler = "";

            List<string> sor = new List<string>();
            bool ret = false;

            string HIVSZLSZ = "";
            // With no account selected HIVSZLSZ stays empty, and the check below stops the method.
            if (!string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue))
            {
                HIVSZLSZ = DBFuncs.getValueFromSql<string>(EgyszeruUtalasOTPFiok.SQL_UTALASTIP_REC +
                    DropDownListHivatalSzamlaszam.SelectedValue, null, "azon", false, null, 300000);
            }
            if (string.IsNullOrWhiteSpace(HIVSZLSZ))
            {
                MyMasterPage.setLabelUzenet(EgyszeruUtalasOTPFiok.NONE_TECHAZON);
                return false;
            }
            // An empty or non-numeric day sequence number, as well as zero and negatives, is
            // turned away before any file is written.
            int napiSorszam;
            if (!Int32.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }

            string esedek_fmezo = "";
            string group_fields = "";
            string osszevonasok = MyMasterPage.GetOsszevonasMertek(out esedek_fmezo, out group_fields);
            string Utkozlemeny = MyMasterPage.GetUtKozlem();
            // One row per recipient ID, account, name and address, split further by the grouping
            // fields. The ORDER BY sets the order of the records and so their sequence numbers.
            string SqlOTP = "select B.CimzettID,B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,sum(B." + MyMasterPage.Kif_mezo + ") Kifizetendo," + Utkozlemeny +
                " from PugyTetelekWebViewFirst B Where " + Wsql +
                " Group by " + group_fields + " B.CimzettID,B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,B.EllFormaTeljesNev " +
                " order by EllFormaTeljesNev,CimzettNev";

            try
            {
                // The header line is the concatenation of the fields below in a fixed order; its
                // first field is a fixed literal.
                B1_technikai_azonositoszam = "80201";
                B1_fiok = ("OIS" + HIVSZLSZ).RPAD(16);
                B1_konyvelesi_datum = PugyFunctions.PugyDateToStr(DateTime.Parse(InputDateEloallitasDatuma.Text));
                B2_nap_sorszam = InputTextNapiSorszam.Text.LPAD(2);
                B3_parositatlan_sorszam = "".RPAD(10);
                B3_szamlaszam = "".RPAD(8, '0');
                B4_terh_datum = PugyFunctions.PugyDateToStr(DateTime.Parse(InputDateTerhelesDatuma.Text));
                B5_tikos_jelleg = "".RPAD(8, '0');
                B5_paritas_tetelszam = "".RPAD(26);
                string kf_penznem;
                // The DropDownListM11 index sets kf_penznem: index 1 gives a space, index 0
                // replaces it below with the first character of the account, and any other index
                // keeps "0".
                if (DropDownListM11.SelectedIndex == 1)
                    kf_penznem = " ";
                else
                    kf_penznem = "0";
                B5_pszom_azonosito = "".RPAD(23);
                if (DropDownListM11.SelectedIndex == 0)
                {
                    // The account text is padded to 24 and split: its first character goes to
                    // kf_penznem and the other 23 to B5_pszom_azonosito, the same width as the
                    // blank value used otherwise.
                    string szla = TransformFunctions.CsakSzam(FirstWord(DropDownListHivatalSzamlaszam.SelectedItem.Text)).RPAD(24);
                    kf_penznem = szla[0].ToString();
                    B5_pszom_azonosito = szla.Substring(1);
                }
                // SqlSzamErtek keeps the inserted id either numeric or NULL.
                B8_jogcim_kod = DBFuncs.getValueFromSql<string>("SELECT JogcimKod FROM PugyCsoportosMegbizasJogcime where JogcimID=" +
                    SqlSzamErtek(TextBoxInPairsCsopMegB.TextId), null, "JogcimKod", false, null, 300000);
                B8_rover_azonosito = "".RPAD(57);
                B8_eu_elkulonit_kod = " ";
                B8_filler = "".RPAD(2);
                // File name: "M", seven characters of B1_fiok from index 4, ".", two characters of
                // the booking date from index 6, and the second character of B2_nap_sorszam.
                // Example: HIVSZLSZ "12345678" gives B1_fiok starting "OIS12345678", so
                // Substring(4, 7) is "2345678".
                OIS = "M" + B1_fiok.Substring(4, 7) + "." + B1_konyvelesi_datum.Substring(6, 2) + B2_nap_sorszam.Substring(1, 1);

                string UT_line = B1_technikai_azonositoszam + B1_fiok + B1_konyvelesi_datum + B2_nap_sorszam + B3_parositatlan_sorszam + B3_szamlaszam + B4_terh_datum +
                    B5_tikos_jelleg + B5_paritas_tetelszam + kf_penznem + B5_pszom_azonosito +
                    B8_jogcim_kod + B8_rover_azonosito + B8_eu_elkulonit_kod + B8_filler;
                sor.Add(UT_line);

                double UtalasOsszesitoOsszeg = 0;
                // sorszam starts at 1 and grows after each record, so after the loop it is one
                // more than the record count.
                int sorszam = 1;
                DataTable dtOTP = DBFuncs.getValueFromSql<DataTable>(SqlOTP, null, null);
                foreach (DataRow R in dtOTP.Rows)
                {
                    string B6_tetel_azon = "88000";
                    string B7_sorszam = sorszam.ToString().LPAD(7);
                    // Convert.ToInt32 rounds to the nearest whole number, with halves going to
                    // even, and "000" is appended. Example: 1234.6 becomes 1235, written as "1235"
                    // padded to 14 characters and followed by "000".
                    string B7_osszeg = Convert.ToInt32((double.Parse(R["Kifizetendo"].ToString()))).ToString().LPAD(14) + "000";
                    string B7_valuta = "HUF ";
                    string B7_utalas_ido = "".RPAD(9, '0');
                    string B8_technikai_azonosito = R["CimzettID"].ToString().RPAD(20);
                    string B8_cimzett_szamla = TransformFunctions.CsakSzam(R["CimzettSzamlaSzam"].ToString()).RPAD(24);
                    // Name, street and house number are joined with spaces into a single
                    // 32-character field.
                    string B8_cimzett_nev = (R["CimzettNev"].ToString() + " " + R["UtcaNev"].ToString() + " " + R["CimzettHazszam"].ToString()).RPAD(32);
                    string B8_cimzett_telepules = "".RPAD(8, ' ');
                    string B8_csekkszaml = "0";
                    string B8_arfolyam_meret = "00";
                    string B8_orszagkod = "".RPAD(21);
                    string B8_irszam = "".RPAD(4);
                    string B8_telepulesnev = "".RPAD(24);
                    // The total adds the same rounded values, so it matches the sum of the record
                    // amounts. Example: 1234.6 and 10.5 give 1235 + 10 = 1245.
                    UtalasOsszesitoOsszeg = UtalasOsszesitoOsszeg + Convert.ToInt32((double.Parse(R["Kifizetendo"].ToString())));
                    string tetel =
                    B6_tetel_azon + B7_sorszam + B7_osszeg + B7_valuta + B7_utalas_ido + B8_technikai_azonosito + B8_cimzett_szamla + B8_cimzett_nev +
                    B8_cimzett_telepules + B8_csekkszaml + B8_arfolyam_meret + B8_orszagkod + B8_irszam + B8_telepulesnev;
                    sorszam++;
                    sor.Add(tetel);
                }
                /// B9
                string B9_sor_azon = "88888";
                // The trailer repeats the header's account, booking date, day number and blank
                // field.
                string B9_sor_fiok = B1_fiok;
                string B9_sor_nap = B1_konyvelesi_datum;
                string B9_sor_paritas = B2_nap_sorszam;
                string B9_sor_tetel = B3_parositatlan_sorszam;
                string B9_sor_ervsegi_datum = "".RPAD(8, '0');
                string B9_sor_paritas_tetelszam = "".RPAD(24);
                // Three rows leave sorszam at 4, so 3 is written; no rows writes 0.
                string B9_sor_tetelszam = (sorszam - 1).ToString().LPAD(7);
                // The total only ever receives whole numbers, so ToString gives plain digits
                // before "000" is appended.
                string B9_sor_vegosszeg = (UtalasOsszesitoOsszeg.ToString() + "000").LPAD(17);
                string B9_sor_tetelszamok = "".RPAD(81);
                string UT_end_line = B9_sor_azon + B9_sor_fiok + B9_sor_nap + B9_sor_paritas + B9_sor_tetel + B9_sor_ervsegi_datum + B9_sor_paritas_tetelszam +
                B9_sor_tetelszam + B9_sor_vegosszeg + B9_sor_tetelszamok;
                sor.Add(UT_end_line);
                string masfileba = TransformFunctions.ListToString(sor);
                // The file is saved in the IBM 852 code page under the utalas folder with OIS as
                // its name, and the link shown to the user points to the same folder.
                StringFunctions.SaveCorrectFile(Page.Request.PhysicalApplicationPath + "utalas\\" + OIS, masfileba, global::Fuggvenyek.Constants.CodePage.ibm852);

                MyMasterPage.setLinkUzenet("~/utalas/", OIS);
                MyMasterPage.setLinkUzenet("~/utalas/", OIS);
                ret = true;
            }
            finally
            {
                // Runs in finally, after the file and links have been set in the try block.
                if (orig) MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return ret;
        }

        /// <summary>
        /// Számként értelmezhető azonosítót ad vissza SQL-be illesztéshez, egyébként NULL-t.
        /// </summary>
        private static string SqlSzamErtek(string ertek)
        {
            // Example: "42" gives "42", while "", null and "abc" give "NULL". In SQL,
            // JogcimID=NULL matches no row.
            long szam;
            return long.TryParse(ertek, out szam) ? szam.ToString() : "NULL";
        }
        #endregion Fájl állomány létrehozás
    }
}
