/*
 * Shows one client's personal data and the services found for that client by TAJ number. A
 * UgyfelEllatasAdatok object prepared elsewhere is read from the report parameter store.
 * setParameters copies its personal fields into the page labels and keeps its services table.
 * Page_Load then configures the master page's columns, line breaks, date format and grouping, and
 * hands over the table sorted by db, erv and FelvetelDatuma. setParameters has to run first,
 * because Page_Load reads the table it fills.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data;
using static Fuggvenyek.Constants;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class UgyfelElofordulas : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage = null;

        protected Label LabelUgyfelNeve;
        protected Label LabelLeanykoriNeve;
        protected Label LabelSzuletesiHely;
        protected Label LabelSzuletesiIdo;
        protected Label LabelAnyjaNeve;
        protected Label LabelCim;
        protected Label LabelTAJSzam;
        protected Label LabelAdoszam;
        protected Label LabelNone;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.MyMasterPage = (ReportMaster)Page.Master;


            setParameters();
            MyMasterPage.setTitle_name($"Ügyfél előfordulásai Taj szám alapján");

            MyMasterPage.setField(fieldnames, fields, fieldwidths, null,
                        this.fieldsgroup, this.fieldsgroupStyle, this.rowsStyleHeadOrData);
            // Column indices 2 and 6 refer to Tip and MegszunesDatuma in fields.
            MyMasterPage.setNew_line(2, true);
            MyMasterPage.setNew_line(6, true);
            MyMasterPage.setDatumFormatumAllColumns(DateFormat.SHORT);
            // Rows are grouped by db ascending, and within each group erv and FelvetelDatuma run
            // descending.
            MyMasterPage.setDataTable(table.OrderBy("db ASC,erv DESC,FelvetelDatuma DESC"));
            MyMasterPage.setSeparate_group(1, 2);
        }

        private void setParameters(int tagtip = 1)
        {
            // The label is cleared first, so the message shows only when a client was found
            // without a services table.
            LabelNone.Text = "";
            // The store is read with the statistics module ID as key.
            UgyfelEllatasAdatok ellsz = Classes.ServerVariables.Store.getReportParams<UgyfelEllatasAdatok>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (ellsz != null)
            {
                if(ellsz.EllatasAdatok != null){ table = ellsz.EllatasAdatok; }
            }
            // There are three outcomes. With no stored object, all labels stay untouched and the
            // method returns. An object without EllatasAdatok shows the message. Otherwise table
            // holds the services.
            if(ellsz != null && ellsz.EllatasAdatok == null) { LabelNone.Text = "Az ügyfélnek nincs rögzített ellátása."; }
            if (ellsz == null) { return; }
            // Each value is HTML-encoded before it is placed in a label.
            LabelUgyfelNeve.Text = HttpUtility.HtmlEncode(ellsz.UgyfelNeve);
            LabelAnyjaNeve.Text = HttpUtility.HtmlEncode(ellsz.AnyjaNeve);
            LabelUgyfelNeve.Text = HttpUtility.HtmlEncode(ellsz.UgyfelNeve);
            LabelLeanykoriNeve.Text = HttpUtility.HtmlEncode(ellsz.LeanykoriNeve);
            LabelTAJSzam.Text = HttpUtility.HtmlEncode(ellsz.TAJSzam);
            LabelSzuletesiIdo.Text = HttpUtility.HtmlEncode(ellsz.SzuletesiIdo);
            LabelCim.Text = HttpUtility.HtmlEncode(ellsz.Cim);
            LabelSzuletesiHely.Text = HttpUtility.HtmlEncode(ellsz.SzuletesiHely);
            LabelAdoszam.Text = HttpUtility.HtmlEncode(ellsz.Adoszam);

        }

        /// <summary>
        /// A plain data holder created by whoever stores it. It carries the client's personal
        /// details as strings and the services as a DataTable. The constructor sets every field,
        /// and the setters allow later changes.
        /// </summary>
        public class UgyfelEllatasAdatok
        {
            private string ugyfelNeve;

            public string UgyfelNeve
            {
                get { return ugyfelNeve; }
                set { ugyfelNeve = value; }
            }

            private string anyjaNeve;

            public string AnyjaNeve
            {
                get { return anyjaNeve; }
                set { anyjaNeve = value; }
            }

            private string leanykoriNeve;

            public string LeanykoriNeve
            {
                get { return leanykoriNeve; }
                set { leanykoriNeve = value; }
            }

            private string tAJSzam;

            public string TAJSzam
            {
                get { return tAJSzam; }
                set { tAJSzam = value; }
            }

            private string szuletesiIdo;

            public string SzuletesiIdo
            {
                get { return szuletesiIdo; }
                set { szuletesiIdo = value; }
            }

            private string cim;

            public string Cim
            {
                get { return cim; }
                set { cim = value; }
            }

            private string szuletesiHely;

            public string SzuletesiHely
            {
                get { return szuletesiHely; }
                set { szuletesiHely = value; }
            }

            private string adoszam;

            public string Adoszam
            {
                get { return adoszam; }
                set { adoszam = value; }
            }

            private DataTable ellatasAdatok;

            public DataTable EllatasAdatok
            {
                get { return ellatasAdatok; }
                set { ellatasAdatok = value; }
            }

            /// <summary>
            /// Arguments are stored exactly as given, with no checks. A null ellatasAdatok is what
            /// later triggers the no-service message.
            /// </summary>
            public UgyfelEllatasAdatok(string ugyfelNeve,string anyjaNeve,string leanykoriNeve,string tAJSzam,string szuletesiIdo,string cim,string szuletesiHely,string adoszam,DataTable ellatasAdatok)
            {
                this.ugyfelNeve = ugyfelNeve;
                this.anyjaNeve = anyjaNeve;
                this.leanykoriNeve = leanykoriNeve;
                this.tAJSzam = tAJSzam;
                this.szuletesiIdo = szuletesiIdo;
                this.cim = cim;
                this.szuletesiHely = szuletesiHely;
                this.adoszam = adoszam;
                this.ellatasAdatok = ellatasAdatok;
            }
        }

        /// <summary>
        /// The eight columns line up by index across names, fields, widths and both fieldsgroup
        /// rows. The two Elbírálás azonosító headers belong to elbirazon and MegszAzon.
        /// </summary>
        private string[] fieldnames = { "","", "Elbírálás", "Ügyiratszám", "Megállapítás/Elutasítás dátuma","Elbírálás azonosító","Megszűnés dátuma","Elbírálás azonosító" };

        private string[] fields = { "db", "EllatasJogcim","Tip","FelvUgyiratszam","FelvetelDatuma","elbirazon","MegszunesDatuma","MegszAzon" };

        private int[] fieldwidths = { 80, 180, 20, 40, 60,50,50,50 };

        int[,] fieldsgroup = { { 0, 1, 1, 1, 1, 1, 1, 1}, { 1, 1, 1, 1, 0, 0, 0, 0} };
        string[] fieldsgroupStyle = { "font-weight:bold;", "background-color:#E3E3E3;font-weight:bold;" };

        int[] rowsStyleHeadOrData = { 3, 1 };

        private DataTable table = null;
    }
}
