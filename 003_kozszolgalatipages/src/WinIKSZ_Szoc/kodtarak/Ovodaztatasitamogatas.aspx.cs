/*
 * Runs a page that shows a client's data and two status labels for a request, plus a printable
 * summary. Page_Load reads a Hashtable from the session key "Ovodaztatasitamogatas" and copies
 * matching entries into the select parameters of quellatas. It also fills the hidden ELLATOTT,
 * KERELEMID, FELVETELID and BEADASDATUM boxes from it. IsHHHUgyfel asks the SQL function
 * dbo.hasUgyfelHHHIdoszakban about a date range, and ISkaphatOvodaztatasit combines that answer
 * with a birth-date test and the attendance date from GetUtolsoOvodalatogatasi. getDataTable runs
 * the quellatas select directly; Page_Load loads its rows into a panel and getPrintText turns them
 * into HTML rows.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using kozszolgalati.pages.Szoc;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;
using Fuggvenyek;
using System.Drawing;


namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class Ovodaztatasitamogatas : System.Web.UI.Page
    {

        #region labels
        /// <summary>
        /// Texts for LabelJogosult and LabelHatranyosHelyzetu, which Page_Load sets in black for
        /// the positive case and red for the negative one. getPrintText prints LabelJogosult's text
        /// on its last row.
        /// </summary>
        public static readonly string IDS_LF_JOGOSULT = "Jogosult";
        public static readonly string IDS_LF_NEMJOGOSULT = "Nem jogosult";
        public static readonly string IDS_LF_HHH = "Halmozottan hátrányos helyzetű";
        public static readonly string IDS_LF_NOTHHH = "Nem halmozottan hátrányos helyzetű";
        #endregion
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected System.Web.UI.WebControls.Panel Panelszukito;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource quellatas;
        protected System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl screen_text;
        protected System.Web.UI.WebControls.Panel Adatok;
        protected System.Web.UI.WebControls.Label LabelTitle;
        protected System.Web.UI.WebControls.Label LabelUgyfelID;
        protected TextBoxInPairs TextBoxInPairsUgyfelID;
        protected System.Web.UI.WebControls.Label Labelszulido;
        protected TextBoxInPairs TextBoxInPairsszulido;
        protected System.Web.UI.WebControls.Label Labelkor;
        protected TextBoxDB TextBoxInPairskor;
        protected System.Web.UI.WebControls.Label LabelAnyjaneve;
        protected TextBoxInPairs TextBoxInPairsAnyjaneve;
        protected System.Web.UI.WebControls.Label LabelKepviselo;
        protected TextBoxInPairs TextBoxInPairsKepviselo;
        protected System.Web.UI.WebControls.Label LabelHatranyosHelyzetu;
        protected TextBoxDB TextBoxDBUgyfel;
        protected TextBoxDB TextBoxDBKerelem;
        protected TextBoxDB TextBoxDBFelvetel;
        protected TextBoxDB TextBoxDBBEADASDATUM;
        protected System.Web.UI.WebControls.Panel PanelTempControlokGyermekvedelem;
        protected System.Web.UI.WebControls.Label LabelJogEllFormaTeljesNev;
        protected TextBoxDB TextBoxDBEllFormaTeljesNev;
        protected System.Web.UI.WebControls.Label LabelJogcimtext;
        protected TextBoxDB TextBoxDBJogcimtext;
        protected System.Web.UI.WebControls.Label LabelFolyositasDatum;
        protected TextBoxDB TextBoxDBUFolyositasDatum;
        protected System.Web.UI.WebControls.Label LabelFelvUgyiratszam;
        protected TextBoxDB TextBoxDBFelvUgyiratszam;
        protected System.Web.UI.WebControls.Label Labelelsoovdatum;
        protected TextBoxDB TextBoxDBelsoovdatum;
        protected System.Web.UI.WebControls.Label Labelutolsodatum;
        protected TextBoxDB TextBoxDButolsodatum;
        protected TextBoxDB TextBoxDBFelvetelID;
        protected System.Web.UI.WebControls.Label LabelJogosult;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrint;
        protected System.Web.UI.WebControls.Label LabelPrint;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The casts need a WinIKSZ master whose own master is KSZH_Future; any other master
            // layout throws InvalidCastException here.
            MyMasterPage = (WinIKSZ)this.Page.Master;
            ((KSZH_Future)MyMasterPage.Master).FooterVisible = false;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonAllVisible = false;
            MyMasterControl.setButtonVisibilities(0);

            // With no session entry the whole block below is skipped, so no labels are set and no
            // print handler is wired, but getDataTable still runs further down.
            object Session_INF = Session["Ovodaztatasitamogatas"];
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            String PostbackControlName = Fuggvenyek.Control_Functions.GetPostBackControlId(this);
            if (Session_INF != null)
            {
                ht = (System.Collections.Hashtable)Session_INF;
                foreach (System.Collections.DictionaryEntry de in ht)
                {
                    // Only keys that name an existing select parameter are copied; other keys in
                    // the Hashtable are ignored for the data source.
                    if (quellatas.SelectParameters[de.Key.ToString()] != null)
                    {
                        quellatas.SelectParameters[de.Key.ToString()].DefaultValue = de.Value.ToString();
                    }
                }
                // Called only after every matching default has been set from the session values.
                DBFuncs.replaceParInSqlCommand(quellatas);
                // A missing key gives empty text. An empty ELLATOTT skips the client block and
                // makes the eligibility test below fail.
                TextBoxDBUgyfel.Text = (ht["ELLATOTT"] == null ? "" : ht["ELLATOTT"].ToString());
                TextBoxDBKerelem.Text = (ht["KERELEMID"] == null ? "" : ht["KERELEMID"].ToString());
                TextBoxDBFelvetel.Text = (ht["FELVETELID"] == null ? "" : ht["FELVETELID"].ToString());
                TextBoxDBBEADASDATUM.Text = (ht["BEADASDATUM"] == null ? "" : ht["BEADASDATUM"].ToString());



                // Every paired box is keyed by the same client ID and loads its own value through
                // loadData.
                if (TextBoxDBUgyfel.Text != "")
                {
                    TextBoxInPairsUgyfelID.TextId = TextBoxDBUgyfel.Text;
                    TextBoxInPairsUgyfelID.loadData(TextBoxInPairsUgyfelID.TextId);

                    TextBoxInPairsszulido.TextId = TextBoxDBUgyfel.Text;
                    TextBoxInPairsszulido.loadData(TextBoxInPairsszulido.TextId);

                    TextBoxInPairsAnyjaneve.TextId = TextBoxDBUgyfel.Text;
                    TextBoxInPairsAnyjaneve.loadData(TextBoxInPairsAnyjaneve.TextId);

                    TextBoxInPairsKepviselo.TextId = TextBoxDBUgyfel.Text;
                    TextBoxInPairsKepviselo.loadData(TextBoxInPairsKepviselo.TextId);

                    // Stays 100 when no birth date is loaded. Only the years are subtracted, so
                    // month and day are ignored: a child born in December counts a year older from
                    // the following January.
                    int kor = 100;
                    if (TextBoxInPairsszulido.Text != "")
                    {
                        kor = DateTime.Today.Year - DateTime.Parse(TextBoxInPairsszulido.Text).Year;
                    }
                    TextBoxInPairskor.Text = kor.ToString();


                    // The HHH status here covers the window from today to one month ahead, unlike
                    // ISkaphatOvodaztatasit, which uses a window from the submission date to a
                    // year ahead.
                    if (IsHHHUgyfel(int.Parse(TextBoxDBUgyfel.Text), DateTime.Today, DateTime.Today.AddMonths(1)))
                    {
                        LabelHatranyosHelyzetu.Text = IDS_LF_HHH;
                        LabelHatranyosHelyzetu.ForeColor = System.Drawing.Color.Black;
                    }
                    else {
                        LabelHatranyosHelyzetu.Text = IDS_LF_NOTHHH;
                        LabelHatranyosHelyzetu.ForeColor = System.Drawing.Color.Red;
                    }
                }



                // When ELLATOTT or BEADASDATUM is missing or unparsable, the client is shown as not
                // eligible.
                int tmpUgyfelID;
                DateTime tmpBeadasDatum;
                // The && chain short-circuits, so the database checks in ISkaphatOvodaztatasit run
                // only when both the client ID and the submission date parse.
                if (int.TryParse(TextBoxDBUgyfel.Text, out tmpUgyfelID) && DateTime.TryParse(TextBoxDBBEADASDATUM.Text, out tmpBeadasDatum) && ISkaphatOvodaztatasit(tmpUgyfelID, tmpBeadasDatum))
                {
                    LabelJogosult.Text = IDS_LF_JOGOSULT;
                    LabelJogosult.ForeColor = System.Drawing.Color.Black;
                }
                else {
                    LabelJogosult.Text = IDS_LF_NEMJOGOSULT;
                    LabelJogosult.ForeColor = System.Drawing.Color.Red;
                }

                // ASP.NET does not keep event wiring between requests, so the handler is attached
                // again on each load. It is attached only when the session entry exists.
                ImageButtonPrint.Click += new System.Web.UI.ImageClickEventHandler(tempPrintPage);
                MasterControl.ControlFunctions.DesignFunctions.setPanelColor(Adatok, false);
            }

            // Gyermekvédelem
            DataTable dt_Gyermekvedelem = this.getDataTable();


            // A non-empty result is loaded into the panel's controls through a freshly opened
            // connection; an empty one resets those controls for the current user.
            if (dt_Gyermekvedelem.Rows.Count != 0)
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (conn.State.Equals(ConnectionState.Open) == false)
                    {
                        conn.Open();
                    }
                    TempTables.Select_LoadContent_Controls(conn, PanelTempControlokGyermekvedelem, dt_Gyermekvedelem, null, null, MyMasterPage.getUser(), null, MyMasterPage, null, null);
                }
            }
            else
            {
                TempTables.Select_ResetContent_Controls(PanelTempControlokGyermekvedelem, MyMasterPage.getUser(), null, MyMasterPage);
            }
        }

        /// <summary>
        /// Switches screen_text to the view style and hides the Adatok panel; tempPrintCancel
        /// restores both.
        /// </summary>
        private void ImageButtonPrintInPreView_Click(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentextView";
            Adatok.Visible = false;
        }

        /// <summary>
        /// Builds the SQL text with dbo.EncodeDate(year,month,day) for both ends of the range.
        /// Month and day are written without leading zeros, so the fifth of March becomes "3,5".
        /// The HalmozottanHatranyos column is read as a Boolean through DBFuncs.getValueFromSql.
        /// </summary>
        public bool IsHHHUgyfel(int UgyfelID,DateTime firstdate,DateTime Lastdate)
        {
            string strfirstdate = "dbo.EncodeDate(" + firstdate.Year.ToString() + "," + firstdate.Month.ToString() + "," + firstdate.Day.ToString() + ")";
            string strlastdate = "dbo.EncodeDate(" + Lastdate.Year.ToString() + "," + Lastdate.Month.ToString() + "," + Lastdate.Day.ToString() + ")";
            string sqlcommcmd = "select dbo.hasUgyfelHHHIdoszakban (" + UgyfelID.ToString() + "," + strfirstdate + "," + strlastdate + ") as HalmozottanHatranyos ";

            return DBFuncs.getValueFromSql<Boolean>(sqlcommcmd, null, "HalmozottanHatranyos", false);
        }

        /// <summary>
        /// Returns true only when all three tests pass. First, the client is HHH between
        /// tmpdateValue and a year from today. Second, the birth date is no earlier than five years
        /// before tmpdateValue. Third, a last attendance date exists and lies at least two months
        /// before tmpdateValue.
        /// </summary>
        public bool ISkaphatOvodaztatasit(int UgyfelID, DateTime tmpdateValue)
        {
            bool HHH = IsHHHUgyfel(UgyfelID, tmpdateValue, DateTime.Today.AddYears(1));
            DateTime tmpender = tmpdateValue.AddYears(-5);
            DateTime tmpstarter = tmpdateValue.AddMonths(-2);
            DateTime SzulIdo = tmpender;
            // A null birth date becomes the server's current time, and that always passes the
            // five-year test.
            string sqlcommcmd = "Select isnull(SzulIdo,Getdate()) as SzulIdo From SzeUgyfel where UgyfelID=" + UgyfelID.ToString();
            SzulIdo = DBFuncs.getValueFromSql<DateTime>(sqlcommcmd, null, "SzulIdo", false);

            // Example: with a submission date five years and one day after the birth date,
            // tmpender falls one day after SzulIdo and the flag is false.
            bool hata_5ev_es_ket_honap = (tmpender <= SzulIdo);

            bool ket_honap_ovodai_ilne_nem_volt = false;
            DateTime utolsoov = this.GetUtolsoOvodalatogatasi(UgyfelID);
            // 1990-01-01 means GetUtolsoOvodalatogatasi found no record. The flag then stays
            // false, so the overall result is false.
            if (utolsoov != new DateTime(1990, 1, 1))
            {
                // Example: a last attendance three months before the submission date lies before
                // tmpstarter (two months before), so the flag is true; one month before makes it
                // false.
                ket_honap_ovodai_ilne_nem_volt = (tmpstarter >= utolsoov);
            }

            bool result = HHH && hata_5ev_es_ket_honap && ket_honap_ovodai_ilne_nem_volt;
            return result;
        }

        /// <summary>
        /// Returns the latest attendance date from the records with AddTorzsID -3 if there is one,
        /// otherwise the earliest one from AddTorzsID -2, otherwise 1990-01-01.
        /// </summary>
        public DateTime GetUtolsoOvodalatogatasi(int UgyfelID)
        {
            DateTime result = new DateTime(1990, 1, 1);
            // The WHERE test on A.Field4 drops rows where the left join found no addon, so the
            // isnull fallback is reached only through the filtered rows.
            String sqlcommcomd = "SELECT top 1 isnull(A.Field4,dbo.EncodeDate(1990,1,1)) as elsoovdatum FROM EllFelvetel AS F ";
            sqlcommcomd += "left outer join EllAddonsView A on A.FelvetelID=F.FelvetelID and A.AddTorzsID=-2 ";
            // Both queries take only records with EllFormaID 1201; the -2 query sorts ascending, so
            // top 1 is the earliest date, and the -3 query sorts descending, so top 1 is the latest.
            sqlcommcomd = sqlcommcomd + " where F.EllFormaID=" + 1201 + " and A.Field4 is not null and F.UgyfelID=" + UgyfelID.ToString() + " order by A.Field4 asc";
            DateTime gettedValueElso = DBFuncs.getValueFromSql<DateTime>(sqlcommcomd, null, "elsoovdatum", false);

            sqlcommcomd = "SELECT top 1 isnull(A.Field4,dbo.EncodeDate(1990,1,1)) as utolsodatum FROM EllFelvetel AS F ";
            sqlcommcomd += "left outer join EllAddonsView A on A.FelvetelID=F.FelvetelID and A.AddTorzsID=-3 ";
            sqlcommcomd = sqlcommcomd + " where F.EllFormaID=" + 1201 + " and A.Field4 is not null and F.UgyfelID=" + UgyfelID.ToString() + " order by A.Field4 desc";
            DateTime gettedValueUtolso = DBFuncs.getValueFromSql<DateTime>(sqlcommcomd, null, "utolsodatum", false);


            // The -3 assignment comes second, so it overrides the -2 value. A real date equal to
            // 1990-01-01 cannot be told apart from no record.
            if (gettedValueElso != new DateTime(1990, 1, 1)) { result = gettedValueElso; }
            if (gettedValueUtolso != new DateTime(1990, 1, 1)) { result = gettedValueUtolso; }
            return result;
        }

        /// <summary>
        /// Wired to ImageButtonPrint in Page_Load; the printing itself is done by
        /// PageAndBrowserFunctions.printPage.
        /// </summary>
        protected void tempPrintPage(System.Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            PageAndBrowserFunctions.printPage(this);
        }

        protected void tempPrintCancel(System.Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentext";
            Adatok.Visible = true;
        }

        /// <summary>
        /// Builds HTML table rows as text. The first row holds the client ID on a highlighted
        /// background with the value in bold. Each label/value pair after it uses the two-column
        /// tr_1 template.
        /// </summary>
        public string getPrintText()
        {
            string printbegin = "<td colspan='2'><table border='0' ><tr>";
            string printend = "</tr></table></td>";
            string tr_1 = @"<tr> <td style='width:50mm;height:24px;'>{0}</td> <td align='left' style='width:50mm'>{1}</td></tr> " + "\r\n ";
            StringBuilder retStr = new StringBuilder("");
            retStr.Append(String.Format(@"<tr style='background-color:#D9FFFF'>" + printbegin + @" <td style='width:50mm'>{0}</td> <td align='left' style='width:50mm;font-weight:bold;'>{1}</td>" + printend + @" </tr> " + "\r\n ", LabelUgyfelID.Text, TextBoxInPairsUgyfelID.Text));
            retStr.Append(String.Format(tr_1, LabelAnyjaneve.Text, TextBoxInPairsAnyjaneve.Text, "&nbsp"));
            retStr.Append(String.Format(tr_1, Labelszulido.Text, TextBoxInPairsszulido.Text, "&nbsp"));
            retStr.Append(String.Format(tr_1, Labelkor.Text, TextBoxInPairskor.Text, "&nbsp év"));
            // Gyermekvédelem
            DataTable dt_Gyermekvedelem = this.getDataTable();
            if (dt_Gyermekvedelem.Rows.Count > 0)
            {
                // Each data row adds six label/value lines; with several rows the same labels
                // repeat once per row.
                foreach (DataRow drw in dt_Gyermekvedelem.Rows)
                {
                    // A date column that is null, empty or unparsable is printed as empty text.
                    retStr.Append(String.Format(tr_1, LabelFolyositasDatum.Text, datumSzoveg(drw[TextBoxDBUFolyositasDatum.Field])));
                    retStr.Append(String.Format(tr_1, LabelFelvUgyiratszam.Text, drw[TextBoxDBFelvUgyiratszam.Field]));

                    retStr.Append(String.Format(tr_1, LabelJogEllFormaTeljesNev.Text, drw[TextBoxDBEllFormaTeljesNev.Field]));
                    retStr.Append(String.Format(tr_1, LabelJogcimtext.Text, drw[TextBoxDBJogcimtext.Field]));
                    retStr.Append(String.Format(tr_1, Labelelsoovdatum.Text, datumSzoveg(drw[TextBoxDBelsoovdatum.Field])));
                    retStr.Append(String.Format(tr_1, Labelutolsodatum.Text, datumSzoveg(drw[TextBoxDButolsodatum.Field])));

                }
            }
            // The last row is the eligibility text in bold, centered across both columns.
            retStr.Append(String.Format(@"<tr> <td  align='center'  colspan='2'>{0}</td>  </tr> " + "\r\n ", "<b>" + LabelJogosult.Text + "</b>"));

            return retStr.ToString();
        }

        /// <summary>
        /// Convert.ToString turns DBNull into empty text, which fails TryParse, so nulls and
        /// unparsable values come out as "".
        /// </summary>
        private static string datumSzoveg(object ertek)
        {
            DateTime datum;
            return DateTime.TryParse(Convert.ToString(ertek), out datum) ? datum.ToStr(true) : "";
        }

        /// <summary>
        /// Sets the ELLATOTT parameter from TextBoxDBUgyfel, so that box must be filled before the
        /// call. It then runs the data source's select text through a plain SqlCommand and fills a
        /// new DataTable.
        /// </summary>
        public DataTable getDataTable()
        {
            quellatas.SelectParameters["ELLATOTT"].DefaultValue = TextBoxDBUgyfel.Text;
            // tábla létrehozása
            string sqlcommcmd = "";
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                sqlcommcmd = quellatas.SelectCommand;
                using (SqlCommand comm = new SqlCommand(sqlcommcmd, conn))
                {
                    // Parameter replacement runs only when the data source has parameters. The
                    // command text is read back afterwards, so the query that runs is the
                    // rewritten one.
                    if (quellatas.SelectParameters.Count > 0) DBFuncs.replaceParInSqlCommand(quellatas);
                    String tmpsqlcommcomd = quellatas.SelectCommand;

                    comm.CommandText = tmpsqlcommcomd;
                    // Opened after the command text is final; the using blocks close the
                    // connection and dispose the command when the fill ends or throws.
                    conn.Open();
                    new System.Data.SqlClient.SqlDataAdapter(comm).Fill(dt);
                    comm.Parameters.Clear();
                }
            }



            return dt;
        }







    }
}
