/*
 * Builds a grouped bank transfer file and related reports for the filtered payment items shown in
 * the page's grid. Page_Load takes the OsszevontUtalas master page and hooks its send and print
 * buttons to AdatkuldesClick and NyomtatasKepClick, and both of these read the master's filter
 * string and grouping before acting. AdatkuldesClick calls CreateAllomany, which writes a header
 * record, one item record per grouped recipient and a trailer record as fixed-width lines to a
 * file under utalas. The master then creates the transaction only if that file was written. The
 * chosen collective order title is kept in a persistent cookie and restored on the next first
 * load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class OsszevontUtalasGIRO : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of every Page_Load, so the click handlers that run later in the same
        /// request can use it.
        /// </summary>
        private OsszevontUtalas MyMasterPage;

        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsPostBack)
                {
                    // The cookie value has the form "id|text", as written by ButtonOK_Click. A
                    // missing cookie or subkey gives null, and the field is then left empty.
                    string csopmegb = this.Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB] != null ? this.Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] : null;
                    if (!string.IsNullOrEmpty(csopmegb))
                    {
                        // Element 0 is the title's id and element 1 its display text. A value
                        // without '|' makes tomb[1] throw, which the empty catch below swallows.
                        string[] tomb = csopmegb.Split('|');
                        this.TextBoxInPairsCsopMegB.TextId = tomb[0];
                        ((TextBox)this.TextBoxInPairsCsopMegB).Text = tomb[1];
                    }
                }
            }
            catch (Exception) { }

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            this.MyMasterPage = (OsszevontUtalas)this.Page.Master;
            Fuggvenyek.Control_Functions.setKotelezo(this.LabelHivatalSzamlaszam, this.LabelCsopMegB);
            // Runs on every request, postbacks included, with IsPostBack passed so the master can
            // tell a first load from a repeat.
            MyMasterPage.initLeszarmazottData(this.SzukitoControlMaster.Grid, this.SzukitoControlMaster, this.TabContainer2, this.PanelAdatok
                , "PugyPenzugyBontas", "PugyBontasID", this.SzukitoControlMaster.DsMaster, IsPostBack, null, 4, 5);
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Both the creation date and the debit date default to today, in yyyy.MM.dd form,
                // but only on the first load so user edits survive postbacks.
                this.InputDateEloallitasDatuma.Text = this.InputDateTerhelesDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");
            }
            this.PopupCsoportosMegb.myInit(this.BrowseButtonCsopMegB, "PugyCsoportosMegbizasJogcime", this.TextBoxInPairsCsopMegB, null, new System.Web.UI.WebControls.Panel[] { MyMasterPage.getMyMasterPage().getMasterControl().getPanelBTN() });
            // These handlers are attached again on every request, because ASP.NET only raises a
            // click for handlers attached during that request.
            this.PopupCsoportosMegb.ButtonOK.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonOK_Click);

            MyMasterPage.getAdatkuldesImageButton().Click += new System.Web.UI.ImageClickEventHandler(this.AdatkuldesClick);
            MyMasterPage.getNyomtatasKepImageButton().Click += new System.Web.UI.ImageClickEventHandler(this.NyomtatasKepClick);
        }

        protected void ButtonOK_Click(object sender, EventArgs e)
        {
            // An empty text stores nothing, so a previously saved title stays in the cookie.
            if (((TextBox)this.TextBoxInPairsCsopMegB).Text.Length > 0)
            {
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] = this.TextBoxInPairsCsopMegB.TextId + "|" + ((TextBox)this.TextBoxInPairsCsopMegB).Text;
                // DateTime.MaxValue keeps the cookie effectively permanent, so the choice carries
                // over to later sessions.
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB].Expires = DateTime.MaxValue;
            }
        }

        protected void AdatkuldesClick(object sender, EventArgs e)
        {

            string T = Session[EgyszeruUtalas.SESSION_KTamogatasok].ToString();
            string tamlist = this.MyMasterPage.GetTamList();

            // Stops without writing anything when the master's display check fails for the grid.
            if (!MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid, false))
                return;
            T = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            string Wsql = MyMasterPage.GetWhereString();
            string Group_column;
            string Group_Ordering;
            string Group_by = MyMasterPage.GetOsszevonasMertek(out Group_column, out Group_Ordering);
            // The master's transaction step runs only when the file was built. The true argument
            // marks the file as an original rather than a copy.
            if (!CreateAllomany(Wsql, true))
                return;

            MyMasterPage.CreateTranzakcio(Wsql, 4);

        }

        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            if (!MyMasterPage.MegjelenesitesEllenorzese(this.SzukitoControlMaster.Grid, false))
                return;
            string T, Wsql;
            string Num = "";
            string Ordering = "";
            T = Session[EgyszeruUtalas.SESSION_wherestring].ToString();
            Wsql = this.MyMasterPage.GetWhereString();
            string T1 = this.MyMasterPage.GetOsszevonasMertek(out Num, out Ordering);

            // With no account selected, the initiator name is an empty string. Otherwise ISNULL
            // turns a missing UtaloNeve into '' as well.
            string utalonev = String.IsNullOrEmpty(this.DropDownListHivatalSzamlaszam.SelectedValue) ? string.Empty :
                Fuggvenyek.DBFuncs.getValueFromSql<string>("select ISNULL(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID = " + int.Parse(this.DropDownListHivatalSzamlaszam.SelectedValue), null, "utaloneve", false, null, 300000);
            Session[Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE] = utalonev;
            string kozlemeny;
            string T2 = this.MyMasterPage.GetBontasok(out kozlemeny, this.GraphicalCheckBoxKozlemeny.Checked);
            string alairasok = this.MyMasterPage.GetAlairasok();

            // The signatures and notice are embedded as quoted literals, so SqlLiteral doubles
            // their quotes first. The query returns the number of distinct recipients and the
            // total of the master's amount column.
            string SQLString1 = "Select COUNT( distinct B.CimzettID) fo, sum(B." + this.MyMasterPage.Kif_mezo + ") osszeg,'" + SqlLiteral(alairasok) + "' as alairasok, '" + SqlLiteral(kozlemeny) + "' as kozlemeny, 1 as osszevont " +
                    " from PugyTetelekWebViewFirst B where " + Wsql;

            SqlCommand Sqlcommand1 = new SqlCommand();
            SqlCommand Sqlcommand2 = new SqlCommand();
            Sqlcommand2.CommandText = SQLString1;
            Classes.ServerVariables.Store.storeReportSummary(this.Page, "", WebIKSZ.getModulIDStat().ToString(), Sqlcommand2);

            // The detail listing, grouped per recipient, is stored and the report popup is opened
            // only when the handover list box is checked. The summary command above is stored
            // either way.
            if (this.GraphicalCheckBoxAtadojegyzek.Checked)
            {
                SQLString1 = "select B.EllFormaTeljesNev" +
                 ",B.CimzettNevSzul AS CimzettNev, B.UtalasCim, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) as CimzettSzamlaSzam, isnull(B.Adoszam,'') AS Adoszam," + Num + " AS Esedekes " +
                       ",'' AS rank" +
                 ",sum(B." + this.MyMasterPage.Kif_mezo + ") as Kifizetendo,B.Penznem," + T2 +
                 " from PugyTetelekWebViewFirst B Where " + Wsql +
                 " Group by " + Ordering + "  B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam ";
                Sqlcommand1.CommandText = SQLString1;
                Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), Sqlcommand1);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/EgyszeruOTPFiokRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }

        }
        /// <summary>
        /// Doubles every single quote so the text fits inside a SQL string literal, for example
        /// O'Neil becomes O''Neil. A null input stays null.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true only after the file is saved. Missing technical id, an invalid daily
        /// sequence number or an exception during building all leave it false.
        /// </summary>
        public Boolean CreateAllomany(string Wsql, bool orig)
        {
            string RecordType;
            string TranzactionType;
            string k,
                napsorszam,
                Azonositoszam,
                logikai,
                kapcsoltTranzakcio,
                TranzakcioAzonosito,
                Megjegyzes;
            string teljosszeg = "0";
            double m = 0;
            int jj = 1;
            List<string> my_list = new List<string>();
            Boolean OK = false;
            string osszetev;
            string basename;
            int napiSorszam;


            // The technical id comes from the selected account's transfer type. It is required,
            // because it fills the linked-transaction field of the header.
            string techazon = String.IsNullOrEmpty(this.DropDownListHivatalSzamlaszam.SelectedValue) ? string.Empty :
                Fuggvenyek.DBFuncs.getValueFromSql<string>(EgyszeruUtalasOTPFiok.SQL_UTALASTIP_REC + int.Parse(this.DropDownListHivatalSzamlaszam.SelectedValue), null, "azon", false, null, 300000);
            if (String.IsNullOrWhiteSpace(techazon))
            {
                this.MyMasterPage.setLabelUzenet(EgyszeruUtalasOTPFiok.NONE_TECHAZON);
                return false;
            }
            else if (!Int32.TryParse(this.InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                this.MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }
            // When the transfer type has no sender name, the full name of the logged-in user is
            // used as the initiator instead.
            string kezdemenyezo = Fuggvenyek.DBFuncs.getValueFromSql<string>("select isnull(UtaloNeve,'') UtaloNeve from PugyUtalasTipus where PugyUtalasTipusID=" + int.Parse(this.DropDownListHivatalSzamlaszam.SelectedValue), null, "UtaloNeve", false, null, 300000);
            if (string.IsNullOrEmpty(kezdemenyezo))
            {
                kozszolgalati.pages.reg.Reg reg = kozszolgalati.pages.reg.Reg.getCurrentReg(this);
                kezdemenyezo = reg.getFullNev();
            }


            string Num;
            string Ordering;
            osszetev = this.MyMasterPage.GetOsszevonasMertek(out Num, out Ordering);
            string Kozlem = this.MyMasterPage.GetUtKozlem();
            // Ordering is placed in front of the fixed GROUP BY columns, so any non-empty value
            // has to end with a comma. The Kozlem expression must supply the Kozlemeny1 to
            // Kozlemeny3 columns that the item loop reads.
            string sqlstring3 = "select B.CimzettSzamlaSzam,B.CimzettID,B.CimzettNev,B.UtalasCim,sum(B." + this.MyMasterPage.Kif_mezo + ") Kifizetendo" +
            ",sum(B." + this.MyMasterPage.Kif_mezo + ") KifizetendoKerek" +
            ", " + Kozlem + " " +
            "from PugyTetelekWebViewFirst B " +
              "Where " + Wsql + "  " +
            "Group by " + Ordering + " B.CimzettSzamlaSzam,B.CimzettID,B.CimzettNev,B.UtalasCim " +
            ",B.EllFormaTeljesNev  order by EllFormaTeljesNev,CimzettNev";

            try
            {
                //Rekordazonosító kód
                RecordType = "01";//MÚ fejrekordtípus
                TranzactionType = "ATUTAL";
                if (orig)
                    logikai = "0"; //Original 1 fixen lesz bekapcsolva: Original :0 Másolat :1
                else
                    logikai = "1";


                //Kapcsolt tranzakcionként ugyanaz a technikai azonosító!
                kapcsoltTranzakcio = Extensions.RPAD(techazon, 13, ' ');
                //Tranzakcióazonosító melyik nap hánya..

                TranzakcioAzonosito =
                    Fuggvenyek.StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(this.InputDateEloallitasDatuma.Text))
                    + Extensions.LPAD(InputTextNapiSorszam.Text, 4, '0');
                // Only the digits of the first word of the selected account's text are kept,
                // padded to 24 characters. Its first five characters also start the file name.
                Azonositoszam =
                    Extensions.RPAD(Fuggvenyek.StringFunctions.TransformFunctions.CsakSzam(Fuggvenyek.StringFunctions.FirstWord(this.DropDownListHivatalSzamlaszam.SelectedItem.Text)), 24, ' ');

                string dt = Extensions.RPAD(kezdemenyezo, 35, ' ');
                Megjegyzes = Extensions.RPAD(this.TextBoxKezdemenyezokozl.Text, 70, ' ');

               string hu = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                // The daily number picks one character from hu, so 1 gives "1" and 10 gives "A".
                // Numbers above 35 fall outside the string and throw.
                basename = "MU" + Azonositoszam.Substring(0,5) + hu[Int32.Parse(InputTextNapiSorszam.Text)].ToString() + ".";
                // With the first form option, the extension is the creation date's day of year in
                // three digits, for example 1 February gives "032". Any other choice uses "121".
                if (RadioButtonListNyomtatvanyok.SelectedIndex == 0)
                    basename += Extensions.LPAD(DateTime.Parse(this.InputDateEloallitasDatuma.Text).DayOfYear.ToString(), 3, '0');
                else
                    basename += "121";

                int jogcimId;
                // If the text id is not a number, jogcimId stays 0 and the code lookup below runs
                // with JogcimID=0.
                int.TryParse(this.TextBoxInPairsCsopMegB.TextId, out jogcimId);

             // The header is the fields in fixed order: record type, transaction type,
             // original/copy flag, technical id, transaction id, account, debit date, title code,
             // initiator and notice. The padding widths fix each field's column position.
             k = RecordType + TranzactionType + logikai + kapcsoltTranzakcio
                + TranzakcioAzonosito + Azonositoszam
                + Fuggvenyek.StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(this.InputDateTerhelesDatuma.Text))
                + Fuggvenyek.DBFuncs.getValueFromSql<string>(@"SELECT JogcimKod FROM PugyCsoportosMegbizasJogcime where JogcimID=" + jogcimId, null, "JogcimKod", false, null, 300000) +
                dt+Megjegyzes
                +"";
                my_list.Add(k);



                m = 0;
                jj = 1;

                // Rows arrive ordered by form name and recipient name, so the item sequence
                // numbers follow that order.
                DataTable  dt1 = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sqlstring3, null, null, null, null, 300000);
                foreach (DataRow dr in dt1.Rows){
                    RecordType = "02";
                    napsorszam = Extensions.LPAD(jj.ToString(), 6, '0');
                    String utalDat = Fuggvenyek.StringFunctions.PugyFunctions.PugyDateToStr(DateTime.Parse(this.InputDateTerhelesDatuma.Text));
                    // Convert.ToInt32 rounds the amount to the nearest integer, with halves going
                    // to the even number (1234.5 becomes 1234). The result is then zero-padded to
                    // 10 digits.
                    String utalAssz = Extensions.LPAD(Convert.ToInt32(Double.Parse(dr["Kifizetendo"].ToString())).ToString(), 10, '0');
                    String paySzamlaszam = Extensions.RPAD(Fuggvenyek.StringFunctions.TransformFunctions.CsakSzam(dr["CimzettSzamlaSzam"].ToString()), 24, ' ');
                    String cimzett_ID = Extensions.RPAD(dr["CimzettID"].ToString(), 24, ' ');
                    String megnev = Extensions.RPAD(dr["CimzettNev"].ToString(), 35, ' ');
                    String postcim = Extensions.RPAD(dr["UtalasCim"].ToString(), 35, ' ');
                    String megnev2 = megnev;
                    String kozlem = Extensions.RPAD(dr["Kozlemeny1"].ToString() + " " + dr["Kozlemeny2"].ToString() + " " + dr["Kozlemeny3"].ToString(), 70, ' ');

                     k = RecordType + napsorszam + utalDat + utalAssz + paySzamlaszam + cimzett_ID + megnev + postcim + megnev2 + kozlem;
                    // m accumulates the per-row amounts that make up the trailer total.
                    m += Convert.ToInt32(Double.Parse(dr[this.MyMasterPage.Kif_mezo].ToString()));
                    jj += 1;
                    my_list.Add(k);
                }

                RecordType = "03";
                // jj starts at 1 and grows once per row, so jj - 1 is the item count. With no
                // rows, the trailer says 000000 items and a zero total.
                napsorszam = Extensions.LPAD((jj - 1).ToString(), 6, '0');
                // The total is padded to 16 digits through Int64, so a sum beyond int range still
                // formats.
                teljosszeg = Extensions.LPAD(Convert.ToInt64(m).ToString(), 16, '0');
                k = RecordType + napsorszam + teljosszeg;
                my_list.Add(k);
                string outstr = Fuggvenyek.StringFunctions.TransformFunctions.ListToString(my_list);
                // The lines are saved under the application's utalas folder using the IBM 852 code
                // page.
                Fuggvenyek.StringFunctions.SaveCorrectFile(Page.Request.PhysicalApplicationPath + "utalas\\" + basename, outstr, Fuggvenyek.Constants.CodePage.ibm852);
                this.MyMasterPage.setLinkUzenet("~/utalas/", basename);
                MyMasterPage.setLinkUzenet("~/utalas/", basename);
                OK = true;
            }
            finally
            {
                // Because this sits in finally, the message is set even when an exception leaves
                // the method before OK becomes true.
                if (orig)
                    this.MyMasterPage.setLabelUzenet("Az eredeti állomány elkészült.");
                else
                    this.MyMasterPage.setLabelUzenet("A Másolati állomány elkészült.");
            }
            return OK;
        }

    }
}
