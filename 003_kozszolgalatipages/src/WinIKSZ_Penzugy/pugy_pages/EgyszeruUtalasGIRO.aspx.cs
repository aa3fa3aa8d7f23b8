/*
 * Serves a web page that works on the payment items chosen through the master page's filter: it
 * either prints reports on them or writes them to a fixed-width transfer file. On its first
 * request it restores the last chosen group-order entry from a cookie and fills both date fields
 * with today. On every request it attaches the popup's OK handler and the master page's send and
 * print handlers. Printing stores a summary query and one of two detail queries in the report
 * store, then opens the matching report window. Sending first builds the file through
 * CreateAllomany and asks the master page to record a transaction only when that returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Penzugy;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public class EgyszeruUtalasGIRO : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned from Page.Master in Page_Load; the click handlers run after Load and depend on
        /// it being set.
        /// </summary>
        private EgyszeruUtalas MyMasterPage;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected XmlDataSource XmlActions;
        protected SqlDataSource dsPenznem;
        protected Panel PanelAdatok;
        protected Label LabelCaptionAllomanyadat;
        protected InputDate InputDateTerhelesDatuma;
        protected RangeValidator RangeValidatorNapiSorszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderNapiSorszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNapiSorszam;
        protected InputText InputTextNapiSorszam;
        protected Label LabelHivatalSzamlaszam;
        protected RequiredFieldValidator RequiredFieldValidatorHivatalSzamlaszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHivatalSzamlaszam;
        protected DropDownList DropDownListHivatalSzamlaszam;
        protected SqlDataSource DSSzamlaszam;
        protected InputDate InputDateEloallitasDatuma;
        protected Label LabelCsopMegB;
        protected RequiredFieldValidator RequiredFieldValidatorCsopMegB;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderCsopMegB;
        protected TextBoxInPairs TextBoxInPairsCsopMegB;
        protected BrowseButton BrowseButtonCsopMegB;
        protected Label LabelKezdemenyezokozl;
        protected TextBox TextBoxKezdemenyezokozl;
        protected RadioButtonList RadioButtonListNyomtatvanyok;
        protected Label LabelCaptionNyomtatvany;
        protected RadioButtonList RadioButtonListNyomtatvanyok2;
        protected GraphicalCheckBox GraphicalCheckBoxKozlemeny;
        protected Popup PopupCsoportosMegb;

        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // ButtonOK_Click writes this value as "id|text"; when the cookie is absent the
                    // null-conditional yields null and nothing is restored.
                    var csopMegText = Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB]?.Values[JarasEgyszeruGIRO.CSOPMEGB2];
                    if (!string.IsNullOrEmpty(csopMegText))
                    {
                        // For "17|Some title", words[0] "17" becomes the id and words[1] the shown
                        // text; any exception while restoring is absorbed so page initialisation
                        // continues.
                        var words = csopMegText.Split('|');
                        TextBoxInPairsCsopMegB.TextId =  words[0];
                        ((TextBox)TextBoxInPairsCsopMegB).Text = words[1];
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requires the page to run under an EgyszeruUtalas master; the cast throws otherwise.
            MyMasterPage = (EgyszeruUtalas)Page.Master;
            Control_Functions.setKotelezo(LabelHivatalSzamlaszam, LabelCsopMegB);
            // Called on postbacks too, with IsPostBack passed so the master page can tell the
            // first load apart.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, null, "Fizetendő");
            if (!IsPostBack) MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            if (!IsPostBack)
            {
                #region BUG_4841
                // Set only on first load so dates the user changed survive postbacks;
                // CreateAllomany later reads both back with DateTime.Parse.
                InputDateTerhelesDatuma.Text = InputDateEloallitasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
                #endregion
            }
            // Binds the popup to the browse button and the paired text box, so a picked entry
            // fills TextBoxInPairsCsopMegB.
            PopupCsoportosMegb.myInit(BrowseButtonCsopMegB, "PugyCsoportosMegbizasJogcime", TextBoxInPairsCsopMegB, (string)null, new Panel[] { MyMasterPage.getMyMasterPage().getMasterControl().getPanelBTN() });
            // ASP.NET does not keep dynamically attached handlers between requests, so these are
            // attached on every load; without this the clicks would not reach the methods below.
            PopupCsoportosMegb.ButtonOK.Click += ButtonOK_Click;
            this.MyMasterPage.getAdatkuldesImageButton().Click += new ImageClickEventHandler(this.AdatkuldesClick);
            this.MyMasterPage.getNyomtatasKepImageButton().Click += new ImageClickEventHandler(this.NyomtatasKepClick);
        }

        #region eloreutalas
        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            // Saves the pick only when a text was chosen; Expires of DateTime.MaxValue keeps the
            // cookie across sessions so Page_Init can restore it on a later visit.
            if (((TextBox)TextBoxInPairsCsopMegB).Text.Length > 0)
            {
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB].Values[JarasEgyszeruGIRO.CSOPMEGB2] = $"{TextBoxInPairsCsopMegB.TextId}" +
                    $"|{((TextBox)TextBoxInPairsCsopMegB).Text}";
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB].Expires = DateTime.MaxValue;
            }
        }
        #endregion
        #region common
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid)) return;
            string _wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string _wherestring_pub = MyMasterPage.GetWhereString(false);
            // The selected value is the payment type id; with nothing selected the payer name
            // stays empty.
            string utalneve = string.IsNullOrEmpty(DropDownListHivatalSzamlaszam.SelectedValue) ?
                string.Empty
                : DBFuncs.getValueFromSql<string>("select utaloneve from PugyUtalasTipus where PugyUtalasTipusID = " + long.Parse(DropDownListHivatalSzamlaszam.SelectedValue), null, "utaloneve", false, null, 300000);
            Session[StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = utalneve;
            // Single quotes are doubled because the signatures are embedded as a string literal in
            // the SQL text below; a null result becomes an empty string.
            string alairasok = (MyMasterPage.GetAlairasok() ?? "").Replace("'", "''");
            string kozlemeny = GraphicalCheckBoxKozlemeny.Checked ? "Közlemény" : "";
            // Returns the row count as fo and the total of the master's amount column as osszeg,
            // with signatures and the note caption carried as constant columns, over the same
            // filter as the detail queries.
            string sqlHeader = $"SELECT COUNT(*) fo, SUM(B.{this.MyMasterPage.Kif_mezo}) osszeg,'{alairasok}' AS alairasok, '{kozlemeny}' AS kozlemeny FROM PugyTetelekWebViewFirst B WHERE " + _wherestring_pub + "";
            System.Data.SqlClient.SqlCommand storeparams = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand storesummary = new System.Data.SqlClient.SqlCommand();
            storesummary.CommandText = sqlHeader;
            // The summary is stored whatever option is selected; when neither index 0 nor 1 is
            // selected, no detail query is stored and no report window opens.
            Store.storeReportSummary(Page, "", WebIKSZ.getModulIDStat().ToString(), storesummary);

            if (RadioButtonListNyomtatvanyok2.SelectedIndex == 0)
            {
                // When GetJogcimenkent is true, the title name is appended to the form name after
                // a line break and the result keeps the EllFormaTeljesNev alias.
                string sql = $"select B.EllFormaTeljesNev{(MyMasterPage.GetJogcimenkent() ? @"+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev" : "")},B.CimzettNevSzul AS CimzettNev, B.UtalasCim, ";
                sql += " dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam, convert(VARCHAR(10),B.EsedekesDatum,102) AS Esedekes,B."+this.MyMasterPage.Kif_mezo+ " as Kifizetendo,'HUF' AS Penznem  ";
                // rank numbers rows within each EllFormaTeljesNev group, ordered by recipient
                // name, or by title name first when grouping by title.
                if (!MyMasterPage.GetJogcimenkent())
                {
                    sql += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank";
                }
                else
                {
                    sql += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, B.CimzettNevSzul) AS rank";
                }
                // The expression here has no alias; the text appended next begins with
                // "Kozlemeny", so both branches yield a column of that name.
                if (GraphicalCheckBoxKozlemeny.Checked)
                    sql += ",isnull(B.Kozlemeny1,'')+'<br/>'+isnull(B.Kozlemeny2,'')+'<br/>'+isnull(B.Kozlemeny3,'') ";
                else
                    sql += ",'' ";
                sql += "Kozlemeny from PugyTetelekWebViewFirst B where " + _wherestring_pub;
                storeparams.CommandText = sql;
                Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), storeparams);


                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }
            else if (RadioButtonListNyomtatvanyok2.SelectedIndex == 1)
            {
                string ellis = $"B.EllFormaTeljesNev{(MyMasterPage.GetJogcimenkent() ? @"+'<br/>'+B.JogcimTeljesNev as EllFormaTeljesNev" : "")}, B.CimzettNevSzul AS CimzettNev,B.UtalasCim AS Cim,isnull(B.Adoszam,'') AS Adoszam,B.FelvUgyiratszam AS Ugyiratszam" +
                    $", B.{this.MyMasterPage.Kif_mezo} as Kifizetendo, convert(VARCHAR(10),B.EsedekesDatum,102) AS EsedekesDatum, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam ";

                // lev is the negated total of the item's deduction lines. The left join adds one
                // row per deduction line, so an item with three deductions appears three times
                // with differing lev_jog and lev_ossz, and an item with none appears once with
                // those two columns null. Both parts exclude bontasjogcimid 12.
                var sql = string.Format(" SELECT " + ellis + ",(SELECT SUM(BB.osszeg) FROM PugyPenzugyBontas BB,LevonasJogcim L WHERE bontasjogcimid=LevonasJogcimID AND BB.pugyid=B.BPugyID and BB.bontasjogcimid<>12 )*-1 AS lev " +
                    "  , lev_jog, lev_ossz FROM PugyTetelekWebViewFirst B"+
                    " LEFT OUTER JOIN"+
                    " ( SELECT B2.pugyid,L2.LevonasJogcim AS lev_jog,B2.osszeg AS lev_ossz " +
                    " FROM PugyPenzugyBontas B2,LevonasJogcim L2 WHERE bontasjogcimid=LevonasJogcimID AND bontasjogcimid<>12) lev ON lev.pugyid=B.BPugyID "+
                    $" WHERE { _wherestring_pub  }");


                storeparams.CommandText = sql;
                Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), storeparams);

                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruGIRORpt_KifLevJegyz.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }
        }
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(SzukitoControlMaster.Grid)) return;
            string _wherestring = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string _wherestring_pub = MyMasterPage.GetWhereString(false);
            // The file is written as an original, so its test flag is '0'; the transaction is
            // recorded only when CreateAllomany returns true, that is, when the file was saved.
            if (!CreateAllomany(_wherestring_pub,true)) return;
            MyMasterPage.CreateTranzakcio(_wherestring_pub, 4);
        }

        /// <summary>
        /// Validates the inputs, then builds a header record, one item record per filtered row and
        /// a trailer record, saves them to a file and shows a link to it. It returns false with a
        /// message when the payment type has no technical id, when napiSorszam is not an integer of
        /// at least 1, or when no payer name is found. orig sets the test flag: true gives '0',
        /// false gives '1'.
        /// </summary>
        public bool CreateAllomany(string Wsql,bool orig)
        {
            bool ret = false;
            int i;
            double sum;
            List<string> nev_pub = new List<string>();
            bool succ = false;
            long utalasTipusId;
            int napiSorszam;
            // An empty or unparsable selection skips the lookup and yields an empty string, which
            // fails the check below.
            string sutastec = long.TryParse(this.DropDownListHivatalSzamlaszam.SelectedValue, out utalasTipusId) ? DBFuncs.getValueFromSql<string>(EgyszeruUtalasOTPFiok.SQL_UTALASTIP_REC + utalasTipusId, null, "azon", false, null, 300000) : string.Empty;
            if (string.IsNullOrWhiteSpace(sutastec))
            {
                MyMasterPage.setLabelUzenet(EgyszeruUtalasOTPFiok.NONE_TECHAZON);
                return ret;
            }
            else if (!int.TryParse(this.InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return ret;
            }
            else
            {
                // The payer name comes from the payment type; when that is empty it falls back to
                // the current Reg's full name.
                string utalneve = DBFuncs.getValueFromSql<string>("select isnull(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID=" + utalasTipusId, null, "UtaloNeve", false, null, 300000);
                if (utalneve == "")
                {
                    kozszolgalati.pages.reg.Reg Reg = kozszolgalati.pages.reg.Reg.getCurrentReg(this);
                    utalneve = Reg.getFullNev();
                    if (utalneve == "")
                    {
                        MyMasterPage.setLabelUzenet("Nincs megadva az Utaló neve! Utalás előtt állítsa be a Törzsadat/Penzügy/Utalástípusa menüben!");
                        return ret;
                    }
                }
                // Ordering by form name and then recipient name fixes the order and numbering of
                // the item records.
                string _wherestring_dog = "select * from PugyTetelekWebViewFirst B where " + Wsql + " order by EllFormaTeljesNev,CimzettNev";
                try
            {

                // Fejrekord
                string azonosito = "01";
                string allomanytipus = "ATUTAL";
                string tesztallomany;
                if (orig)
                    tesztallomany = "0";
                else
                    tesztallomany = "1";
                // RPAD and LPAD pad each field to a fixed width, which keeps every field at the
                // same column position in each record.
                string utalo = Extensions.RPAD(sutastec, 13, ' ');
                // The production date followed by napiSorszam left-padded with zeros to 4
                // characters, so "7" becomes "0007".
                string eloallitas = StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(this.InputDateEloallitasDatuma.Text)) +
                                        Extensions.LPAD(this.InputTextNapiSorszam.Text, 4, '0');

                // Keeps only the digits of the first word of the selected account text and pads
                // them to 24 characters.
                string szamlaszam = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(StringFunctions.FirstWord(DropDownListHivatalSzamlaszam.SelectedItem.Text)), 24, ' ');
                string terheles = StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(this.InputDateTerhelesDatuma.Text));
                int csopMegBId;
                // A non-numeric id leaves csopMegBId at 0, and the lookup still runs with 0.
                int.TryParse(TextBoxInPairsCsopMegB.TextId, out csopMegBId);
                string CsopMegB = DBFuncs.getValueFromSql<string>("SELECT JogcimKod FROM PugyCsoportosMegbizasJogcime where JogcimID=" + csopMegBId, null, "JogcimKod", false, null, 300000);
                string iktszam = Extensions.RPAD(utalneve, 35, ' ');
                string kezdemenyezokozl = Extensions.RPAD(TextBoxKezdemenyezokozl.Text, 70, ' ');
                string allomanyazon = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                // The name is "MU", the first five account digits, the character at index
                // napiSorszam of allomanyazon, a dot and an extension; napiSorszam 12 picks 'C'.
                string csopfajl = "MU" + szamlaszam.Substring(0, 5) + allomanyazon[int.Parse(this.InputTextNapiSorszam.Text)] + ".";
                // With the first option, DayOfYear of the production date is padded to 3
                // characters, so 32 gives "032"; any other selection gives "121".
                if (RadioButtonListNyomtatvanyok.SelectedIndex == 0) csopfajl += Extensions.LPAD(DateTime.Parse(this.InputDateEloallitasDatuma.Text).DayOfYear.ToString(), 3, '0');
                else csopfajl += "121";

                // Field order: "01", file type, test flag, id (13), date plus sequence, account
                // (24), charge date, group-order code, payer name (35), initiator note (70).
                string rec = azonosito + allomanytipus + tesztallomany + utalo + eloallitas + szamlaszam + terheles
                                        + CsopMegB + iktszam + kezdemenyezokozl;

                nev_pub.Add(rec);
                sum = 0;
                // i is the next item's sequence number, starting at 1, so after the loop i-1
                // equals the number of items.
                i = 1;
                DataTable dog = DBFuncs.getValueFromSql<DataTable>(_wherestring_dog, null, null, default(bool?), null, 300000);
                foreach (DataRow r in dog.Rows)
                {
                    // Tetelrekord
                    string recelso = "02";//  1-2:		     Rekordazonosito
                    string sorszam = Extensions.LPAD(i.ToString(), 6, '0');//  3-8:		     Adatrekord sorszam
                    string hatarnap = StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(this.InputDateTerhelesDatuma.Text));  //  9-16:		   Hataridonap
                    // Convert.ToInt32 rounds half to even, so 1234.5 becomes "0000001234" and
                    // 1235.5 becomes "0000001236".
                    string osszeg = Extensions.LPAD(Convert.ToInt32(double.Parse(r[this.MyMasterPage.Kif_mezo].ToString())).ToString(), 10, '0');// 17-26:		  Osszeg forintban
                    string szamlaszamcimzett = Extensions.RPAD(StringFunctions.TransformFunctions.CsakSzam(r["CimzettSzamlaSzam"].ToString()), 24, ' '); //  27-50:		 Kedv. szamlaszam
                    string azontelephely = Extensions.RPAD(r["CimzettID"].ToString(), 24, ' ');//  51-74:		 Azonosito
                    string nevBe = Extensions.RPAD(r["CimzettNev"].ToString(), 35, ' ');// 75-109:               Nev 1
                    string nev = Extensions.RPAD(r["UtalasCim"].ToString(), 35, ' ');
                    // The recipient name is written a second time, after the address.
                    string cimzett = nevBe;
                    // The three note columns are joined with spaces and padded to 70 characters.
                    string kozlemeny = Extensions.RPAD(r["Kozlemeny1"].ToString()+" "+r["Kozlemeny2"].ToString()+" "+r["Kozlemeny3"].ToString(), 70, ' ');

                    string recAdath = recelso + sorszam + hatarnap + osszeg + szamlaszamcimzett + azontelephely + nevBe + nev +
                                      cimzett + kozlemeny;

                    // Adds the same rounded value that the record holds, so the trailer total
                    // matches the item amounts.
                    sum += Convert.ToInt32(double.Parse(r[this.MyMasterPage.Kif_mezo].ToString()));
                    i++;
                    nev_pub.Add(recAdath);
                }
                // Vegrekord
                string recVegso = "03";
                // With no rows the trailer carries "000000" and sixteen zeros.
                string sorszamVegso = Extensions.LPAD((i-1).ToString(), 6, '0');
                string osszegVegso = Extensions.LPAD(Convert.ToInt32(sum).ToString(), 16, '0');

                string recVeg = recVegso + sorszamVegso + osszegVegso;
                nev_pub.Add(recVeg);
                string tartalom_kim = StringFunctions.TransformFunctions.ListToString(nev_pub);
                // Written in the IBM 852 code page into the utalas folder under the application's
                // physical path; the link below points to the same folder through an app-relative
                // path.
                StringFunctions.SaveCorrectFile(Page.Request.PhysicalApplicationPath + "utalas\\" + csopfajl, tartalom_kim, Fuggvenyek.Constants.CodePage.ibm852);

                    MyMasterPage.setLinkUzenet("~/utalas/", csopfajl);
                    succ = true;
            }
            finally
            {
                    // Runs whether or not building succeeded; after an exception the message is
                    // still set, the exception propagates, and succ is not returned.
                    if (orig)
                        MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                    else
                        MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }

                return succ;
            }

        }

        #endregion        
    }
}
