/*
 * Two ASP.NET pages run the same simple-transfer workflow on an EgyszeruUtalas master page and
 * differ in the files they write. On each load the page casts its master, lets it set up the
 * filter grid and tabs, and wires its own handlers to the master's send and print image buttons.
 * The print handler stores a summary query and, when the handover list box is ticked, a detail
 * query, then opens the report in a popup. The send handler turns PugyTetelekWebViewFirst rows,
 * filtered by the master's WHERE text, into fixed-width lines saved in IBM852 under the
 * application's utalas folder. Only after a file is written does it ask the master to record the
 * transaction. The first page writes one file with a header, item lines and a trailer; the second
 * writes an account file and an item file in a per-database subfolder.
 */
using System;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.reg;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using BelneDex;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    /// <summary>
    /// Page that writes a single file made of a header line, one line per selected item and a
    /// closing line. It also keeps the chosen group-order title in a cookie between visits.
    /// </summary>
    public class EgyszeruUtalasOTPFiok : System.Web.UI.Page
    {
        /// <summary>
        /// Message that CreateAllomany shows when no identifier is found for the selected transfer
        /// type; it points the user to the menu where the type is set up.
        /// </summary>
        public static string NONE_TECHAZON = "Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a \"Törzsadatok / Pénzügy / Utalás típus\" menüben!";
        /// <summary>
        /// Query prefix that CreateAllomany completes with a normalised transfer type id.
        /// OTPAzonosito is used when it is not NULL; otherwise the PugyTechnikaiAzonosito database
        /// parameter is used. A missing row or an empty result makes CreateAllomany stop with
        /// NONE_TECHAZON.
        /// </summary>
        public static string SQL_UTALASTIP_REC = "SELECT TOP 1 isnull(OTPAzonosito, dbo.GetStrDBParam('PugyTechnikaiAzonosito','') ) azon FROM PugyUtalasTipus WHERE PugyUtalasTipusID = ";

        /// <summary>
        /// Master page, cast again in Page_Load on every request; the click handlers run after
        /// Load, so they can rely on it being set.
        /// </summary>
        private EgyszeruUtalas MyMasterPage;

        protected System.Web.UI.WebControls.Panel PanelKodtarak;
        protected System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.XmlDataSource XmlActions;
        protected System.Web.UI.WebControls.SqlDataSource dsPenznem;
        protected System.Web.UI.WebControls.Panel PanelAdatok;
        protected System.Web.UI.WebControls.Label LabelCaptionAllomanyadat;
        protected kozszolgalati.pages.UserControls.InputDate InputDateTerhelesDatuma;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorNapiSorszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderNapiSorszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNapiSorszam;
        protected kozszolgalati.pages.UserControls.InputText InputTextNapiSorszam;
        protected System.Web.UI.WebControls.Label LabelHivatalSzamlaszam;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHivatalSzamlaszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHivatalSzamlaszam;
        protected System.Web.UI.WebControls.DropDownList DropDownListHivatalSzamlaszam;
        protected System.Web.UI.WebControls.SqlDataSource DSSzamlaszam;
        protected kozszolgalati.pages.UserControls.InputDate InputDateEloallitasDatuma;
        protected System.Web.UI.WebControls.Label LabelCsopMegB;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorCsopMegB;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderCsopMegB;
        protected BelneDex.TextBoxInPairs TextBoxInPairsCsopMegB;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCsopMegB;
        protected System.Web.UI.WebControls.Label LabelM11;
        protected System.Web.UI.WebControls.DropDownList DropDownListM11;
        protected System.Web.UI.WebControls.Label LabelCaptionNyomtatvany;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAtadojegyzek;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxKozlemeny;
        protected kozszolgalati.pages.UserControls.Popup PopupCsoportosMegb;

        /// <summary>
        /// On the first request only, restores the group-order title from the cookie that
        /// ButtonOK_Click writes as "id|text": the part before the bar goes into TextId and the
        /// part after it into Text. Any failure, such as a value with no bar so that index 1 is
        /// missing, is swallowed and the field simply stays empty.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // The indexer is read only when the cookie exists, so a cookie that was never
                    // written gives null instead of a null reference.
                    string isEsKozosMenuAlmenuString = Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB] != null ? Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] : null;
                    if (!string.IsNullOrEmpty(isEsKozosMenuAlmenuString))
                    {
                        // A text that itself contains a bar comes back cut: "5|A|B" restores
                        // TextId "5" and Text "A".
                        string[] aKozosMenuAlmenuParok = isEsKozosMenuAlmenuString.Split('|');
                        TextBoxInPairsCsopMegB.TextId = aKozosMenuAlmenuParok[0];
                        TextBoxInPairsCsopMegB.Text = aKozosMenuAlmenuParok[1];
                    }
                }
            }
            catch (Exception) { }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Throws InvalidCastException when the page sits under a master of any other type;
            // everything below depends on this master.
            MyMasterPage = (EgyszeruUtalas)this.Page.Master;

            Control_Functions.setKotelezo(LabelHivatalSzamlaszam, LabelCsopMegB);


            // The master binds the filter control and grid to PugyPenzugyBontas keyed by
            // PugyBontasID; this runs on postbacks too, with IsPostBack passed along.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2
                , PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                // Both dates start as today in yyyy.MM.dd; CreateAllomany reads them back with
                // DateTime.Parse, so the text must stay parseable in the server culture.
                InputDateEloallitasDatuma.Text = InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }
            // Handlers are attached on every request, postbacks included, because ASP.NET keeps no
            // event subscriptions between requests; without this the click would not reach the
            // handler.
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(NyomtatasKepClick);

            // Ties the popup to the browse button and the pair text box, so a chosen
            // PugyCsoportosMegbizasJogcime entry lands in TextBoxInPairsCsopMegB; its OK click is
            // hooked right after, again on each request.
            this.PopupCsoportosMegb.myInit(BrowseButtonCsopMegB, "PugyCsoportosMegbizasJogcime", TextBoxInPairsCsopMegB, null, new Panel[] { MyMasterPage.getMyMasterPage().getMasterControl().getPanelBTN() });
            this.PopupCsoportosMegb.ButtonOK.Click += ButtonOK_Click;

        }

        /// <summary>
        /// Saves the chosen title as "TextId|Text" in a cookie that expires at DateTime.MaxValue,
        /// so Page_Init can refill the field on later visits. An empty text writes no cookie,
        /// leaving whatever the browser already holds.
        /// </summary>
        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            if(TextBoxInPairsCsopMegB.Text.Length > 0)
            {
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] = TextBoxInPairsCsopMegB.TextId + "|" + TextBoxInPairsCsopMegB.Text;
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB].Expires = DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Send handler. It stops when the master's grid check fails, then builds the file. It
        /// calls CreateTranzakcio with the same WHERE text and 2 only when CreateAllomany returned
        /// true, so a refused file records no transaction.
        /// </summary>
        protected void AdatkuldesClick(Object sender, EventArgs e)
        {
            // Requires the session entry to exist; a missing one throws a NullReferenceException
            // before the grid check runs.
            String wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            String Wsql = this.MyMasterPage.GetWhereString(false);

            bool ok = this.MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid);
            if (!ok)
            { return; }
            else
            {
                if (!CreateAllomany(Wsql, true))
                    return;
                this.MyMasterPage.CreateTranzakcio(Wsql, 2);
            }
        }

        /// <summary>
        /// Print handler. It stores the summary query for the report's title page and, if the
        /// handover list box is ticked, the detail query as well, then opens the report popup. With
        /// that box unticked, no popup is opened here.
        /// </summary>
        protected void NyomtatasKepClick(Object sender, EventArgs e)
        {
            bool ok = this.MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid);
            if (!ok)
            { return; }
            else
            {
                String wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
                String Wsql = this.MyMasterPage.GetWhereString(false);

                String UtaloNev;
                // An empty account list skips the lookup and leaves the sender name empty in the
                // session for the report.
                if (this.DropDownListHivatalSzamlaszam.Items.Count > 0)
                {
                    UtaloNev = DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + UtalasTipusId(DropDownListHivatalSzamlaszam.SelectedValue), null, "utaloneve", false);
                }
                else
                {
                    UtaloNev = string.Empty;
                }
                Session[StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNev;
                String alairasok = MyMasterPage.GetAlairasok();
                string kozlemeny;
                if (GraphicalCheckBoxKozlemeny.Checked)
                    kozlemeny = "Közlemény";
                else
                    kozlemeny = "";

                // Summary row holding the item count and the sum of the master's Kif_mezo column.
                // The signatures and the notice caption are placed in as literal columns, so the
                // report reads everything from one row.
                string cmdTextSum = "Select COUNT(*) fo, sum(B." + MyMasterPage.Kif_mezo + ") osszeg,'" + alairasok 
                    + "' as alairasok, '" + kozlemeny + "' as kozlemeny from PugyTetelekWebViewFirst B where " + Wsql;
                SqlCommand cmdSummary = new SqlCommand();
                SqlCommand cmd = new SqlCommand();

                //Cím lista lap
                cmdSummary.CommandText = cmdTextSum;
                // Stored under the current module id, where the report page opened below can fetch
                // it.
                Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSummary);


                if (GraphicalCheckBoxAtadojegyzek.Checked)
                {
                    // With GetJogcimenkent the group label gets the legal-title name on a second
                    // line and is aliased back to EllFormaTeljesNev, so the report sees the same
                    // column name either way.
                    string cmdText = "select B.EllFormaTeljesNev";
                    if (MyMasterPage.GetJogcimenkent())
                        cmdText += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";
                    cmdText += ",B.CimzettNevSzul AS CimzettNev, B.UtalasCim, convert(VARCHAR(10),B.EsedekesDatum,102) AS Esedekes";

                    cmdText += ", dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) AS CimzettSzamlaSzam";
                    cmdText += ",isnull(B.Adoszam,'') AS Adoszam, B." + MyMasterPage.Kif_mezo
                        + " AS Kifizetendo,'HUF' AS Penznem  ";

                    // rank restarts at 1 within each EllFormaTeljesNev group; when grouping by
                    // title, rows are ordered by title first, so the numbering runs through the
                    // titles in order.
                    if (!MyMasterPage.GetJogcimenkent())
                    {
                        cmdText += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank";
                    }
                    else
                    {
                        cmdText += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, B.CimzettNevSzul) AS rank";
                    }

                    // Whichever branch runs, the text added next gives this expression the alias
                    // Kozlemeny; when the box is unticked the column is an empty string, e.g. ",''
                    // Kozlemeny from ...".
                    if (GraphicalCheckBoxKozlemeny.Checked)
                        cmdText += ",isnull(B.Kozlemeny1,'')+'<br/>'+isnull(B.Kozlemeny2,'')+'<br/>'+isnull(B.Kozlemeny3,'') ";
                    else
                        cmdText += ",'' ";
                    cmdText += "Kozlemeny from PugyTetelekWebViewFirst B where " + Wsql;
                    cmd.CommandText = cmdText;
                    Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);

                    // Opens the report in a 1000 by 670 popup; the report works from the queries
                    // stored just above.
                    PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                }
            }
        }

        /// <summary>
        /// Normalises a dropdown value to a plain integer string before it is placed into SQL text:
        /// " 42" becomes "42" and "+007" becomes "7". Empty, non-numeric or out-of-long-range input
        /// throws.
        /// </summary>
        private static string UtalasTipusId(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds and saves the file and returns true only once it is written. A missing identifier
        /// or a serial under 1 sets a message and returns false before the item query runs. orig
        /// only picks which completion message is shown.
        /// </summary>
        public bool CreateAllomany(String Wsql, bool orig)
        {
            // An empty selection skips the lookup, so it fails the same way as a type with no
            // identifier.
            string techAzonosito = !string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ? DBFuncs.getValueFromSql<string>(SQL_UTALASTIP_REC + UtalasTipusId(DropDownListHivatalSzamlaszam.SelectedValue), null, "azon", false) : string.Empty;
            if (string.IsNullOrWhiteSpace(techAzonosito))
            {
                MyMasterPage.setLabelUzenet(NONE_TECHAZON);
                return false;
            }
            else
            {
                // An empty or non-numeric value is refused like one under 1.
                int napiSorszam;
                if (!int.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
                {
                    this.MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                    return false;
                }
                else
                {
                    List<string> sorok = new List<string>();
                    bool result = false;
                    // Sorting by EllFormaTeljesNev and then CimzettNev fixes the item order, and
                    // with it the serial number written into each item line.
                    string cmdtext = "select * from PugyTetelekWebViewFirst B where " + Wsql + " order by EllFormaTeljesNev,CimzettNev";
                    try
                    {
                        #region FEJ
                        // Header fields are joined in a fixed order, each given a set width by
                        // RPAD or LPAD, so changing one width shifts every field after it.
                        string nyit = "80201";
                        // The identifier gets the OIS prefix and a width of 16; the file name
                        // below takes characters 4 to 10 of this value.
                        string napi_utala = "OIS" + techAzonosito;
                        napi_utala = napi_utala.RPAD(16);
                        string eloal_datu = StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(InputDateEloallitasDatuma.Text));
                        string napi_sorsz = InputTextNapiSorszam.Text.LPAD(2, '0');
                        string fuzetlava_sor = "".RPAD(10);
                        string matrica = "".RPAD(8, '0');
                        string terhel_datu = StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(InputDateTerhelesDatuma.Text));
                        string ervenyes_dat = "".RPAD(8, '0');
                        string uzenet_sorok = "".RPAD(26);
                        string fizetesi_modja;
                        // Index 1 gives a blank and any other index gives "0"; for index 0 this is
                        // overwritten just below.
                        if (DropDownListM11.SelectedIndex == 1)
                            fizetesi_modja = " ";
                        else
                            fizetesi_modja = "0";
                        string rezerv = "".RPAD(23);

                        string Szamlaszam, SzamlaSzamszabv;
                        // For index 0, the account number of the chosen transfer type is fetched
                        // and widened to 24. Its first character replaces fizetesi_modja and the
                        // other 23 replace rezerv, so those two fields carry the account in the
                        // same 24 places. A missing account becomes an empty string before the
                        // width is applied.
                        if (this.DropDownListM11.SelectedIndex == 0)
                        {
                            string Sql = string.Format(" SELECT DISTINCT Szamlaszam FROM PUGYUTALASTIPUS  WHERE Aktiv=1 AND szamlaszam<>'' AND szamlaszam IS NOT NULL AND PugyUtalasTipusID={0}", UtalasTipusId(this.DropDownListHivatalSzamlaszam.SelectedItem.Value));
                            Szamlaszam = DBFuncs.getValueFromSql<string>(Sql, null, "Szamlaszam", false);

                            SzamlaSzamszabv = StringFunctions.TransformFunctions.CsakSzam(Szamlaszam ?? String.Empty).RPAD(24);
                            fizetesi_modja = SzamlaSzamszabv[0].ToString();
                            rezerv = SzamlaSzamszabv.Substring(1);
                        }

                        int jogcimId;
                        // proj_szam is looked up only when TextId parses as an int; otherwise it
                        // is null, and string concatenation adds nothing for it in the header.
                        string proj_szam = int.TryParse(this.TextBoxInPairsCsopMegB.TextId, out jogcimId)
                            ? DBFuncs.getValueFromSql<string>("SELECT JogcimKod FROM PugyCsoportosMegbizasJogcime where JogcimID=" + jogcimId, null, "JogcimKod", false)
                            : null;
                        string jelent_sor = "".RPAD(57);
                        string jel_for = " ";
                        string szanag = "  ";

                        // File name: M, seven characters of the identifier field, a dot, two
                        // characters of the production date text, and the second character of the
                        // serial. E.g. identifier "12345678" gives "OIS12345678…", so
                        // Substring(4,7) is "2345678"; serial "3" padded to "03" gives "3".
                        string l = "M" + napi_utala.Substring(4, 7) + "." + eloal_datu.Substring(6, 2) + napi_sorsz.Substring(1, 1);

                        string head = nyit + napi_utala + eloal_datu + napi_sorsz + fuzetlava_sor + matrica + terhel_datu + ervenyes_dat + uzenet_sorok + fizetesi_modja + rezerv + proj_szam + jelent_sor + jel_for + szanag;
                        sorok.Add(head);
                        #endregion

                        #region TEJ
                        // Osszeg adds up the same rounded amounts that are written into the lines,
                        // so the trailer total matches them; SorSzam numbers the lines from 1.
                        double Osszeg = 0;
                        int SorSzam = 1;
                        // With no rows, the file holds only the header and a trailer whose count
                        // is 0.
                        DataTable Tabla = DBFuncs.getValueFromSql<DataTable>(cmdtext, null, null, null);
                        foreach (DataRow r in Tabla.Rows)
                        {
                            string T_REC_TIP = "88000";
                            string sorsz = SorSzam.ToString().LPAD(7, '0');
                            // The amount is parsed in the server culture and rounded to an int by
                            // Convert.ToInt32, which rounds .5 to the even neighbour, so 1234.5
                            // gives 1234. It is padded to 14 and followed by "000". A value beyond
                            // int range throws OverflowException.
                            string osszege = Convert.ToInt32(double.Parse(r[MyMasterPage.Kif_mezo].ToString())).ToString().LPAD(14, '0') + "000";
                            string devizanem = "HUF ";
                            string zarojel = "".RPAD(9, '0');
                            string ptaz_k = (r["CimzettID"].ToString()).RPAD(20);
                            string tszamla = StringFunctions.TransformFunctions.CsakSzam(r["CimzettSzamlaSzam"].ToString()).RPAD(24);

                            // Name, street and house number are joined with spaces into one field
                            // 32 wide.
                            string nev =
                                (r["CimzettNev"].ToString() + " " + r["UtcaNev"].ToString() + " " + r["CimzettHazszam"].ToString()).RPAD(32);
                            string kuld_hat = "".RPAD(8);
                            string kod_sz = "0";
                            string kodosz_futes = "00";
                            string helyszi = "".RPAD(21);
                            string szla_utalas = "".RPAD(4);
                            string megjegy = "".RPAD(24);

                            Osszeg += Convert.ToInt32(double.Parse(r[MyMasterPage.Kif_mezo].ToString()));

                            string tej = T_REC_TIP + sorsz + osszege + devizanem + zarojel + ptaz_k + tszamla + nev + kuld_hat + kod_sz + kodosz_futes + helyszi + szla_utalas + megjegy;
                            SorSzam++;

                            sorok.Add(tej);
                        }
                        #endregion

                        #region VEJ
                        // The trailer repeats the header's identifier, date, serial and blank
                        // fields, so the two lines agree.
                        string SQL_VEJ_REC = "88888";
                        string vej_nyit = SQL_VEJ_REC;
                        string vej_napi_utala = napi_utala;
                        string vej_eloal_datu = eloal_datu;
                        string vej_napi_sorsz = napi_sorsz;
                        string vej_fuzetlava_sor = fuzetlava_sor;
                        string vej_matrica = "".RPAD(8, '0');
                        string vej_rezerv = "".RPAD(24);
                        // SorSzam ends one past the last line, so subtracting 1 gives the item
                        // count, e.g. 3 rows leave SorSzam at 4 and write 0000003.
                        string vej_sortetelekszama = (SorSzam - 1).ToString().LPAD(7, '0');
                        // E.g. items of 1500 and 2500 give Osszeg 4000, written as "4000000" and
                        // padded to 17.
                        string vej_osszertek = (Osszeg.ToString() + "000").LPAD(17, '0');
                        string vej_rezerv2 = "".RPAD(81);
                        string vej = vej_nyit + vej_napi_utala + vej_eloal_datu + vej_napi_sorsz + vej_fuzetlava_sor + vej_matrica + vej_rezerv + vej_sortetelekszama + vej_osszertek + vej_rezerv2;
                        sorok.Add(vej);

                        #endregion

                        string allomany = StringFunctions.TransformFunctions.ListToString(sorok);

                        // Written directly into the utalas folder under the application's physical
                        // path, in code page 852; the link set next points to the same file.
                        StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + @"utalas\" + l, allomany, Constants.CodePage.ibm852);

                        MyMasterPage.setLinkUzenet("~/utalas/", l);
                        result = true;

                    }
                    finally
                    {
                        // Runs however the try block is left; orig alone picks the text.
                        if (orig)
                            MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                        else
                            MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
                    }
                    return result;
                }
            }
        }

    }
}

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    /// <summary>
    /// Page that writes two files per run: C{serial}.dat with the office account and T{serial}.dat
    /// with one line per item, both in a subfolder named after the current database.
    /// </summary>
    public class EgyszeruUtalasOTPTerminal : System.Web.UI.Page
    {
        private EgyszeruUtalas MyMasterPage;

        protected System.Web.UI.WebControls.Panel PanelKodtarak;
        protected System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.SqlDataSource dsPenznem;
        protected System.Web.UI.WebControls.Panel PanelAdatok;
        protected System.Web.UI.WebControls.Label LabelCaptionAllomanyadat;
        protected kozszolgalati.pages.UserControls.InputDate InputDateTerhelesDatuma;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorNapiSorszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderNapiSorszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNapiSorszam;
        protected kozszolgalati.pages.UserControls.InputText InputTextNapiSorszam;
        protected System.Web.UI.WebControls.Label LabelHivatalSzamlaszam;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHivatalSzamlaszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHivatalSzamlaszam;
        protected System.Web.UI.WebControls.DropDownList DropDownListHivatalSzamlaszam;
        protected System.Web.UI.WebControls.SqlDataSource DSSzamlaszam;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonListKuldesDatuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateEloallitasDatuma;
        protected System.Web.UI.WebControls.Label LabelTetelTipus;
        protected System.Web.UI.WebControls.DropDownList DropDownListTetelTipus;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxSzlaSzamKieg;
        protected System.Web.UI.WebControls.DropDownList DropDownListSzlaSzamKieg;
        protected System.Web.UI.WebControls.Label LabelCaptionNyomtatvany;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAtadojegyzek;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxKozlemeny;

        /// <summary>
        /// Same setup as EgyszeruUtalasOTPFiok.Page_Load, minus the group-order popup; the handlers
        /// are again attached on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (EgyszeruUtalas)this.Page.Master;

            Control_Functions.setKotelezo(LabelHivatalSzamlaszam);

            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2
                , PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                InputDateEloallitasDatuma.Text = InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");

            }
            MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(NyomtatasKepClick);
        }

        /// <summary>
        /// Print handler. Unlike the first page, it reads the session entry and WHERE text before
        /// the grid check, so a missing session entry throws first.
        /// </summary>
        protected void NyomtatasKepClick(Object sender, EventArgs e)
        {
            String wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            String Wsql = this.MyMasterPage.GetWhereString(false);

            bool ok = this.MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid);
            if (!ok)
            { return; }
            else
            {
                // An empty selection skips the lookup; an empty name, whether from the lookup or
                // from the skip, falls back to the full name of the current Reg.
                String UtaloNev = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ? string.Empty : DBFuncs.getValueFromSql<string>("SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID=" + UtalasTipusId(DropDownListHivatalSzamlaszam.SelectedValue), null, "UtaloNeve", false);

                if (UtaloNev == "")
                {
                    Reg AktReg = Reg.getCurrentReg(this);
                    UtaloNev = AktReg.getFullNev();
                }
                Session[StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = UtaloNev;
                String alairasok = this.MyMasterPage.GetAlairasok();
                string kozlemeny;
                if (GraphicalCheckBoxKozlemeny.Checked)
                    kozlemeny = "Közlemény";
                else
                    kozlemeny = "";

                string cmdTextSum = "Select COUNT(*) fo, sum(B." + MyMasterPage.Kif_mezo + ") osszeg,'" + alairasok + "' as alairasok, '" + kozlemeny + "' as kozlemeny from PugyTetelekWebViewFirst B where " + Wsql;
                SqlCommand cmdSummary = new SqlCommand();
                SqlCommand cmd = new SqlCommand();

                //Cím lista lap
                cmdSummary.CommandText = cmdTextSum;
                Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmdSummary);


                if (GraphicalCheckBoxAtadojegyzek.Checked)
                {
                    String cmdText = "select B.EllFormaTeljesNev";
                    if (this.MyMasterPage.GetJogcimenkent())
                        cmdText += "+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev";
                    cmdText += ",B.CimzettNevSzul AS CimzettNev, B.UtalasCim";
                    // With GetKellEllatasbanReszesulo, the client name is appended below the
                    // address as a list item; the alias added next covers both forms.
                    if (this.MyMasterPage.GetKellEllatasbanReszesulo())
                        cmdText += "+'<ul style=''margin-top:0px''><li>'+B.UgyfelNev+'</li></ul>'";
                    cmdText += " AS UtalasCim";

                    cmdText += ", dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam, convert(VARCHAR(10),B.EsedekesDatum,102) as Esedekes"
                        + ",B." + this.MyMasterPage.Kif_mezo + " as Kifizetendo,'HUF' AS Penznem  ";
                    cmdText += EgyszeruUtalasKP.plusRowNumber(MyMasterPage);
                    if (GraphicalCheckBoxKozlemeny.Checked)
                        cmdText += ",isnull(B.Kozlemeny1,'')+'<br/>'+isnull(B.Kozlemeny2,'')+'<br/>'+isnull(B.Kozlemeny3,'') ";
                    else
                        cmdText += ",'' ";
                    cmdText += "Kozlemeny from PugyTetelekWebViewFirst B where " + Wsql;
                    cmd.CommandText = cmdText;
                    Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);

                    PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                }
            }
        }

        /// <summary>
        /// Send handler; it calls CreateTranzakcio with 3 only after CreateAllomany returns true.
        /// </summary>
        protected void AdatkuldesClick(Object sender, EventArgs e)
        {
            bool ok = this.MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid);
            if (!ok)
            { return; }
            else
            {
                String wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
                String Wsql = this.MyMasterPage.GetWhereString(false);

                if (!CreateAllomany(Wsql, true))
                    return;

                this.MyMasterPage.CreateTranzakcio(Wsql, 3);
            }
        }

        /// <summary>
        /// Same normalisation as on the first page; empty or non-numeric values throw.
        /// </summary>
        private static string UtalasTipusId(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns false with a message when the PugyTechnikaiAzonosito parameter is empty or the
        /// serial is not an integer of at least 1. Otherwise it writes both files and returns true.
        /// The identifier itself is written into neither file.
        /// </summary>
        public bool CreateAllomany(String Wsql, bool orig)
        {
            if (DBFuncs.Settings.GetStrDBParam("PugyTechnikaiAzonosito", "") == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            }
            else
            {
                int napiSorszam;
                if (!int.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
                {
                    MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                    return false;
                }
                else
                {
                    List<string> Sorok = new List<string>();
                    bool result = false;

                    String cmdtext = "select * from PugyTetelekWebViewFirst B where " + Wsql + " order by EllFormaTeljesNev,CimzettNev";

                    try
                    {
                        //ALLOMANY LÉTREHOZÁSA SORONKÉNTI TÖMBÖKBE
                        String l = "C" + InputTextNapiSorszam.Text.LPAD(2, '0') + ".dat";

                        // The office account is the first word of the selected item's text, passed
                        // through CsakSzam.
                        string HivatalSzamlaszam = StringFunctions.TransformFunctions.CsakSzam(StringFunctions.FirstWord(DropDownListHivatalSzamlaszam.SelectedItem.Text));
                        string pad;
                        // Value "0" pads with zeros and anything else with spaces; the checkbox
                        // then picks a width of 24 or 16 for the account.
                        if (DropDownListSzlaSzamKieg.SelectedValue == "0")
                            pad = "0";
                        else
                            pad = " ";
                        if (GraphicalCheckBoxSzlaSzamKieg.Checked)
                            HivatalSzamlaszam = HivatalSzamlaszam.RPAD(24, pad[0]);
                        else
                            HivatalSzamlaszam = HivatalSzamlaszam.RPAD(16, pad[0]);

                        Sorok.Add(HivatalSzamlaszam);

                        string allomany = StringFunctions.TransformFunctions.ListToString(Sorok);

                        // Files go into utalas\<database name>\, created on first use, so
                        // databases served by one application keep separate files.
                        string tenevkod = Fuggvenyek.getCurrentDatabase();
                        if (!System.IO.Directory.Exists(this.Page.Request.PhysicalApplicationPath + @"utalas\" + tenevkod + @"\"))
                        {
                            System.IO.Directory.CreateDirectory(this.Page.Request.PhysicalApplicationPath + @"utalas\" + tenevkod + @"\");
                        }
                        StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + @"utalas\" + tenevkod + @"\" + l, allomany, Constants.CodePage.ibm852);
                        // The account file's link uses setLink2Uzenet and the item file's link
                        // below uses setLinkUzenet, so both links are offered.
                        MyMasterPage.setLink2Uzenet("~/utalas/" + tenevkod + @"/", l);

                        l = "T" + InputTextNapiSorszam.Text.LPAD(2, '0') + ".dat";
                        // The list is reused for the item file, so it is cleared once the account
                        // file is saved.
                        Sorok.Clear();

                        #region Új feltöltési állomány
                        #region Definíciók
                        string dt;
                        string TetelTipus, CimzettSzamlaSzam;
                        string CimzettNev, Osszeg, Penznem, Megjegyzes, Unev, Telepules, SzalagAzon;
                        bool Telefonszam;
                        #endregion

                        // Charge date as yyyyMMdd, parsed from the text in the server culture.
                        dt = DateTime.Parse(InputDateTerhelesDatuma.Text).ToString("yyyyMMdd");
                        TetelTipus = DropDownListTetelTipus.SelectedValue;
                        // Item types 3 and 4 switch to the shorter layout: blank account, notice
                        // cut to 30, street shortened and settlement cut to 20.
                        if (TetelTipus == "3" || TetelTipus == "4")
                            Telefonszam = true;
                        else
                            Telefonszam = false;

                        DataTable eredmeny = DBFuncs.getValueFromSql<DataTable>(cmdtext, null, null, null);
                        // An empty result still saves a T file, just with no item lines.
                        foreach (DataRow r in eredmeny.Rows)
                        {
                            if (Telefonszam)
                                CimzettSzamlaSzam = "".RPAD(24);
                            else
                                CimzettSzamlaSzam = StringFunctions.TransformFunctions.CsakSzam(r["CimzettSzamlaSzam"].ToString()).RPAD(24);

                            CimzettNev = r["CimzettNev"].ToString().RPAD(32);
                            // Rounded like the first page's amounts, padded to 12 and followed by
                            // "00", giving 14 characters.
                            Osszeg = Convert.ToInt32(double.Parse(r[MyMasterPage.Kif_mezo].ToString())).ToString().LPAD(12, '0') + "00";
                            Penznem = "HUF";
                            Megjegyzes = r["Kozlemeny1"].ToString() + " " + r["Kozlemeny2"].ToString();
                            if (Telefonszam)
                                if (Megjegyzes.Length > 30)
                                    Megjegyzes = Megjegyzes.Substring(0, 30);
                            Megjegyzes = Megjegyzes.RPAD(32);


                            if (Telefonszam)
                            {
                                Unev = r["UtcaNev"].ToString();
                                // The street is cut to 25 minus the house number length so street,
                                // space and number fit. E.g. house number "12A" allows 22 street
                                // characters, giving at most 26 before padding to 32.
                                if (Unev.Length > 24 - r["CimzettHazszam"].ToString().Length + 1)
                                    Unev = Unev.Substring(0, 24 - r["CimzettHazszam"].ToString().Length + 1);
                                Unev = (Unev + " " + r["CimzettHazszam"].ToString()).RPAD(32);
                            }
                            else
                                Unev = (r["UtcaNev"].ToString() + " " + r["CimzettHazszam"].ToString()).RPAD(32);

                            Telepules = r["TelepulesNev"].ToString().RPAD(32);

                            if (Telefonszam)
                                SzalagAzon = (r["IrSzam"].ToString() + "    ").Substring(0, 4) + " " + Telepules.Substring(0, 20);
                            else
                                SzalagAzon = (r["IrSzam"].ToString() + "    ").Substring(0, 4) + " " + Telepules.Substring(0, 22);
                            // 4+1+22 fills 27 exactly; the 20-character variant is padded up to
                            // 27.
                            SzalagAzon = SzalagAzon.RPAD(27);

                            // Country code and title code come from database parameters with
                            // defaults HU and 000, read again for each row.
                            SzalagAzon += DBFuncs.Settings.GetStrDBParam("PUGY_OTPT_ORSZAGKOD", "HU").RPAD(2);

                            SzalagAzon += DBFuncs.Settings.GetStrDBParam("PUGY_OTPT_JOGCIM", "000").RPAD(3);


                            // Fields join in this fixed order with no separator, so the widths set
                            // above decide each position in the line.
                            string Sor = dt + TetelTipus + CimzettSzamlaSzam + CimzettNev + Osszeg + Penznem + Megjegyzes + Unev + SzalagAzon;
                            Sorok.Add(Sor);
                        }
                        #endregion

                        allomany = StringFunctions.TransformFunctions.ListToString(Sorok);
                        // Saved in the same database folder and code page as the account file.
                        StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + @"utalas\" + tenevkod + @"\" + l, allomany, Constants.CodePage.ibm852);

                        MyMasterPage.setLinkUzenet("~/utalas/" + tenevkod + @"/", l);

                        result = true;

                    }
                    finally
                    {
                        if (orig)
                            MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                        else
                            MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
                    }

                    return result;
                }
            }
        }

    }
}
