/*
 * Computes a target date from a start date and a day offset, counting either calendar days or
 * working days, with the arithmetic done by an SQL query. Both dates live as yyyy.MM.dd text in
 * text boxes and are read back with DateTime.Parse, so the current culture must accept that form.
 * Page_Load wires the close and calculate handlers on every request and fills both dates with
 * today only on the first load. Szamol_Click sanitizes the offset, builds the query, runs it and
 * writes the returned date into the target box.
 */
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class NapkalulatorControl : System.Web.UI.UserControl
    {
        protected void Page_Load( object sender, EventArgs e )
        {
            // Event handlers are not kept between requests, so both are attached on every load,
            // postbacks included.
            ILBClose.setEvent( naptarCloseButton_Click );
            ControlFunctions.DesignFunctions.setPanelColor( naptarPanel, false );
            if ( !IsPostBack )
            {
                InduloDatum = DateTime.Today;
                CelDatum = DateTime.Today;
            }
            SzamolButton.Click += Szamol_Click;
            KulonbsegTextBox.Visible = true;
            MunkaNapRadioButton.Visible = true;
            NaptariNapRadioButton.Visible = true;
        }

        public string ModulID
        {
            get;
            set;
        }

        public DateTime InduloDatum
        {
            get
            {
                return DateTime.Parse( InduloDatumTextBox.Text );
            }
            set
            {
                InduloDatumTextBox.Text =value.ToString("yyyy.MM.dd");
            }
        }
        public DateTime CelDatum
        {
            get
            {
                return DateTime.Parse( CelDatumTextBox.Text );
            }
            set
            {
                CelDatumTextBox.Text = value.ToString("yyyy.MM.dd");
            }
        }


        public int Kulonbseg
        {
            get
            {
                return Convert.ToInt32( KulonbsegTextBox.Text );
            }
        }

        /// <summary>
        /// Szamol gomb lonyomasakor a naptari napok vagy az Munkanapok alapjan szamolja a célidőpontot
        /// </summary>
        protected void Szamol_Click( object sender, EventArgs e )
        {
            // An empty or non-numeric offset is reset to 0 before Kulonbseg reads it, because
            // Kulonbseg converts without any check.
            if ( KulonbsegTextBox.Text == "" ) KulonbsegTextBox.Text = "0";
            try
            {
                Convert.ToInt32( KulonbsegTextBox.Text );
            }
            catch ( FormatException )
            {
                KulonbsegTextBox.Text = "0";
            }
            string sql = "";
            if ( NaptariNapRadioButton.Checked )
            {
                // {0} takes the quoted start date and {1} the offset. DATEADD adds calendar days,
                // while the working-day query leaves the counting to dbo.addMunkanap.
                sql = "SELECT dbo.LongYearMonthDay2(DATEADD(day,{1},{0})) as datum";
            }
            if ( MunkaNapRadioButton.Checked )
            {
                sql = "SELECT dbo.LongYearMonthDay2(dbo.addMunkanap({0},{1})) as datum";
            }

            string date = InduloDatum.ToShortDateString();
            // The last character of the culture's short date text is dropped and the rest is
            // wrapped in single quotes to form an SQL date literal.
            date = "'" + date.Substring( 0, date.Length - 1 ) + "'";
            String datum = DBFuncs.getValueFromSql<String>( string.Format( sql, date, Kulonbseg ), null, "datum", new bool?( false ), null, 300000 );
            // The returned datum column is parsed back and stored as yyyy.MM.dd text in the target
            // box.
            CelDatum = DateTime.Parse( datum );
        }

        /// <summary>
        /// Naptar bezarasa
        /// </summary>
        protected void naptarCloseButton_Click( object sender, EventArgs e )
        {
            PageAndBrowserFunctions.windowClosePage( this.Page );
        }
    }
}
