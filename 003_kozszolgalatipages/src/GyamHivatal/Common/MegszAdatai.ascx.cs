/*
 * A user control for entering a record's details: a number text, an issue date, a second date
 * whose label depends on the issue date, a result text, a reason given as free text or as a
 * dropdown, and an organisation picked through a popup. The optional inputs each have a visibility
 * property whose setter also sets the input's Kotelezo flag (and, for the reasons, its label), so
 * a hidden input is not required. Page_Load wires the popup and defers the date-label choice to
 * LoadComplete. The host calls init with its page, panel and master page; resetControls clears the
 * inputs and reloads the organisation from the database.
 */
using System.Data.SqlClient;
using System.Web.UI.WebControls;


using Fuggvenyek;



namespace kozszolgalati.pages.GyamHivatal.Common
{
    public class MegszAdatai : System.Web.UI.UserControl, Classes.IDataPanelUserControl
    {
        private pages.Szoc.WinIKSZ MyMasterPage;
        private System.Web.UI.Page page;

        private Panel PanelAdatok;

        protected Panel APanel;
        protected Button ButtonTeszt;
        protected Label CaptionText;
        protected Label LabelHatGyHivatalID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsMegszHatSzerv;
        protected pages.UserControls.BrowseButton BrowseButtonMegszHatSzervBrowse;
        protected pages.UserControls.InputText InputTextMegszOka;
        protected pages.UserControls.InputText InputTextMegszHat;
        protected pages.UserControls.InputDate InputDateMegszKelte;
        protected pages.UserControls.InputDate InputDateMegszJogero;
        protected pages.UserControls.InputText InputTextMegszEredmeny;
        protected pages.UserControls.InputDropDownSimple InputDropDownSimpleMegszOka2;

        public string HatSzamAsString { get { return InputTextMegszHat.Text; } }
        public string HatKelteAsString { get { return InputDateMegszKelte.Text; } }
        /// <summary>
        /// DateTime.Parse uses the current culture and throws on empty or unparsable text, so read
        /// this only once the issue date holds a value; HatJogeroAsDate behaves the same way.
        /// </summary>
        public System.DateTime HatKelteAsDate { get { return System.DateTime.Parse(HatKelteAsString); } }
        public string HatJogeroAsString { get { return InputDateMegszJogero.Text; } }
        public System.DateTime HatJogeroAsDate { get { return System.DateTime.Parse(HatJogeroAsString); } }

        public BelneDex.TextBoxDB GetJogeroTextBoxDB { get { return InputDateMegszJogero.GetTextBoxDB; } }

        public bool MegszOkaVisible
        {
            get
            {
                return InputTextMegszOka.Visible;
            }
            set
            {
                // When hidden, the label is cleared and Kotelezo drops to 0, so the invisible
                // field is neither shown nor required; the same pattern applies to the dropdown
                // reason below.
                InputTextMegszOka.Label = value ? "Megszüntetés oka:" : string.Empty;
                InputTextMegszOka.Visible = value;
                InputTextMegszOka.Kotelezo = value ? 1 : 0;
            }
        }

        protected pages.UserControls.Popup PopupGyamHivatal;

        public bool MegszOka2Visible
        {
            get
            {
                return InputDropDownSimpleMegszOka2.Visible;
            }
            set
            {
                InputDropDownSimpleMegszOka2.Label = value ? "Megszűnés oka:" : string.Empty;
                InputDropDownSimpleMegszOka2.Visible = value;
                InputDropDownSimpleMegszOka2.Kotelezo = value ? 1 : 0;
            }
        }

        public pages.UserControls.InputDropDownSimple GetMegszOka2Control { get { return InputDropDownSimpleMegszOka2; } }

        public bool MegszHatSzervVisible
        {
            // The getter reports only the label's visibility, so the setter must keep the label,
            // the paired text box and its browse button in step.
            get { return LabelHatGyHivatalID.Visible; }
            set
            {
                LabelHatGyHivatalID.Visible = value;
                TextBoxInPairsMegszHatSzerv.Kotelezo = value ? 1 : 0;
                TextBoxInPairsMegszHatSzerv.Visible = value;
                BrowseButtonMegszHatSzervBrowse.Visible = value;
            }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Binds the browse button to the paired text box, using the table and key constants of
            // GyHivCommon, with APanel as the panel passed to the popup.
            PopupGyamHivatal.myInit(BrowseButtonMegszHatSzervBrowse, GyHivCommon.TABLE_JOGISZ,
               TextBoxInPairsMegszHatSzerv, GyHivCommon.PK_JOGISZ, new Panel[] { APanel });
            // The label choice waits for LoadComplete, after every control has finished loading,
            // so it sees the issue date's loaded value.
            Page.LoadComplete += Page_LoadComplete;
        }

        protected void Page_LoadComplete(object sender, System.EventArgs e)
        {
            // With an empty issue date the second date keeps whatever label it already had.
            if (InputDateMegszKelte.GetTextBoxDB.Text != string.Empty)
            {
                // For example, an issue date in 2017 gives "Jogerős:", while one in 2018 or later
                // gives "Végleges:".
                if (InputDateMegszKelte.Date.Year < 2018)
                {
                    InputDateMegszJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMegszJogero.LabelDate = "Végleges:";
                }
            }
        }

        public Panel AdatPanel { get { return APanel; } }

        public bool KellJogero
        {
            get { return InputDateMegszJogero.Visible; }
            set
            {
                InputDateMegszJogero.Visible = value;
                InputDateMegszJogero.Kotelezo = value ? 1 : 0;
            }
        }

        public string Caption { get { return CaptionText.Text; } set { CaptionText.Text = value; } }
        public string MegszEredmenyText { get { return InputTextMegszEredmeny.Label; } set { InputTextMegszEredmeny.Label = value; } }


        public int MegszOkaLength { get { return InputTextMegszOka.TextMaxLength; } set { InputTextMegszOka.TextMaxLength = value; } }

        public void resetControls()
        {
            InputTextMegszHat.reset();
            InputDateMegszKelte.reset();
            InputDateMegszJogero.reset();

            InputTextMegszEredmeny.reset();

            // The connection lives only for the load of the organisation pair and is disposed on
            // leaving the using block.
            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(System.Data.ConnectionState.Open)) { sqlConn.Open(); } 
                // After the other inputs are reset, the organisation pair is refilled with the
                // value that getSajatSzervezetunk returns.
                TextBoxInPairsMegszHatSzerv.loadDataNullable(pages.Common.SqlViews.getSajatSzervezetunk(sqlConn));
            }
        }

        public void init(System.Web.UI.Page page, Panel PanelAdatok, pages.Szoc.WinIKSZ MyMasterPage)
        {
            // The test button's visibility is set from the master page's admin flag only on the
            // first request, not on postbacks.
            if (!IsPostBack)
            {
                ButtonTeszt.Visible = MyMasterPage.IsAdmin;
            }
            this.page = page;
            this.MyMasterPage = MyMasterPage;
            this.PanelAdatok = PanelAdatok;
        }

        public void OnTeszt(object sender, System.EventArgs e)
        {
            System.Random InputRandom = new System.Random();
            // Each Next call yields 100000 to 899999 (the upper bound is exclusive), and the two
            // are joined as text, e.g. 123456 and 654321 give "123456654321".
            InputTextMegszHat.Text = InputRandom.Next(100000, 900000).ToString() +
                                     InputRandom.Next(100000, 900000).ToString();
            // Both dates are filled with the current time formatted by the ToStr extension.
            InputDateMegszKelte.Text = System.DateTime.Now.ToStr(true, false);
            InputDateMegszJogero.Text = System.DateTime.Now.ToStr(true, false);
            InputTextMegszEredmeny.Text = InputTextMegszHat?.ToString() + "\n" + InputDateMegszKelte.Text;
        }
    }
}
