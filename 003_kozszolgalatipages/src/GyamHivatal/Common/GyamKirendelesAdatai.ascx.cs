/*
 * A user control that shows one guardian appointment for a client. init takes the host page's
 * date, end-date and client text boxes plus a type filter, and hooks the browse button. refresh
 * reads those boxes, queries the latest matching appointment and fills four display fields, or
 * clears them when the input is missing or invalid. The control references are plain fields, so
 * init must run on every request before refresh or a browse click. Only Tipus is kept in ViewState
 * across postbacks.
 */
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using BelneDex;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class GyamKirendelesAdatai : System.Web.UI.UserControl
    {
        //***************** ELEJE *****************************************
        //***************** COPY - PASZTE *********************************

        private MasterControl MyMasterControl = null;
        private Page MyPage = null;
        private Panel MyPanel = null;

        /// <summary>
        /// {0} is the numeric client ID, {2} the end date and {3} the type, where an empty type
        /// turns the type filter off. isnull replaces a null Vege with a fixed literal so
        /// open-ended rows still compare. TOP 1 with ORDER BY Kezdete DESC keeps the most recently
        /// started appointment.
        /// </summary>
        static readonly string SQLGyvGyam = @"
                SELECT TOP 1 F.ID, U2.UgyfelNev, F.HatSzam, F.HatKelte, F.HatJogero
                        FROM GyhivGyamKirendeles F  
                        LEFT OUTER JOIN SzeUgyfel U2 ON F.KepviseloID=U2.UgyfelID                        
                        WHERE (GyermekID = {0}) and ('{2}' < isnull(Vege,'9900.01.01') )
                          and ('{3}'='' or KirendelesOka='{3}')
                        ORDER BY Kezdete DESC
            ";

        private TextBoxDB DatumControl; private TextBoxDB UgyfelControl; private TextBoxDB VegeControl;

        protected void Page_Load(object sender, EventArgs e) { }
        public void init(Page MyPage, MasterControl MyMasterControl, Panel MyPanel, TextBoxDB DatumControl, TextBoxDB VegeControl, TextBoxDB UgyfelControl, string Tipus)
        {
            this.MyPage = MyPage;
            this.MyMasterControl = MyMasterControl;
            this.MyPanel = MyPanel;
            this.DatumControl = DatumControl;
            this.UgyfelControl = UgyfelControl;
            this.VegeControl = VegeControl;            
            this.Tipus = Tipus;                     
            BrowseControlGyvGyamKirIDBrowse.getImageButtonBrowse().Click += OnBrowse;
        }
        /// <summary>
        /// Kept in ViewState so it survives postbacks. Reading it before init has ever set it
        /// throws, because the ViewState entry is null.
        /// </summary>
        private string Tipus
        {
            get { return ViewState["TipusView"].ToString(); }
            set { ViewState["TipusView"] = value; }
        }

        /// <summary>
        /// Opens its own connection just for the refresh, then calls myInitPage(false) on the
        /// message control.
        /// </summary>
        void OnBrowse(Object sender, ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection MyConnection = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!MyConnection.State.Equals(System.Data.ConnectionState.Open)) { MyConnection.Open(); }
                refresh(MyConnection);
            }
            MCRefresh.myInitPage(false);
        }
        //***************** COPY - PASZTE *********************************
        //***************** VEGE ******************************************

        public void reset()
        {
            Control_Functions.ClearTextBoxes(TextBoxDBGyvGyamKirID, TextBoxKelte, TextBoxJogeros, TextBoxGYvGyamNeve);
        }
        public void refresh(System.Data.SqlClient.SqlConnection myconn)
        {
            String Datum = DatumControl.Text; String Vege = VegeControl.Text; string Ugyfel = UgyfelControl.Text;
            // A missing date or client clears the fields instead of querying.
            if (string.IsNullOrWhiteSpace(Datum) || string.IsNullOrWhiteSpace(Ugyfel))
            {
                reset();
                return;
            }
            int UgyfelID;
            // Only an integer client ID is accepted, so {0} is filled with a parsed number rather
            // than raw text.
            if (!int.TryParse(Ugyfel, out UgyfelID))
            {
                reset();
                return;
            }
            // An empty end date falls back to formatDateNow(true).
            if (string.IsNullOrWhiteSpace(Vege)) Vege = StringFunctions.DateAndAgeFunctions.formatDateNow(true);
            // Single quotes are doubled because the end date and type go inside SQL string
            // literals. Each FieldControlPeer maps one result column to the control that shows it.
            SqlViews.fillSqlFieldsToControl(myconn,
               string.Format(SQLGyvGyam, UgyfelID, Datum, Vege.Replace("'", "''"), (Tipus ?? string.Empty).Replace("'", "''")), new FieldControlPeer("HatSzam", TextBoxDBGyvGyamKirID),
                new FieldControlPeer("HatKelte", TextBoxKelte), new FieldControlPeer("HatJogero", TextBoxJogeros),
                new FieldControlPeer("UgyfelNev", TextBoxGYvGyamNeve)
               );
        }
    }
}
