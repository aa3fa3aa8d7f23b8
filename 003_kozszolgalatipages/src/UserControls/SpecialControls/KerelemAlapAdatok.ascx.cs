/*
 * Edits the base data of a KerelemID record: Kerelmezo or JogiSzemely, Ugyintezo, the
 * EljarasAllapot dropdown with its sub-choices, and the Elut panel. The host must call myInit
 * first, because Page_Load dereferences the master control and the popups handed in there. The
 * status is stored in TextBoxDBAllapot as one letter, but the EljarasAllapot dropdown uses a
 * different coding. loadData translates stored letters into dropdown values and beforeSave
 * translates them back, so the two mappings must be changed together. Visibility of the Meginditva
 * and EljarasiCselekmeny dropdowns and of PanelElutKerelem follows the current selections through
 * the change handlers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using Fuggvenyek;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class KerelemAlapAdatok : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set only by myInit; Page_Load calls MyMasterControl.getPanelBTN(), so it must be
        /// assigned before the control loads.
        /// </summary>
        WinIKSZ MyMasterPage; MasterControl MyMasterControl;

        /// <summary>
        /// The three popups are supplied by the host through myInit, not created here.
        /// </summary>
        private Popup PopupKerelmezo;
        private Popup PopupJogiSzemely;
        private Popup PopupUgyintezo;

        public String TextUgyintezoID { get { return InputDropDownSimpleUgyintezoID.Value; } set { InputDropDownSimpleUgyintezoID.Value = value; } }
        public String TextUgyintezo { get { return InputDropDownSimpleUgyintezoID.Text; } }
        public String TextKerelmezo { get { return InputPairsButtonKerelmezoID.Text; } }

        public InputDropDownSimple InputDropDownMeginditva { get { return InputDropDownSimpleMeginditva; } }

        public InputPairsButton InputPairsKerelmezo { get { return InputPairsButtonKerelmezoID; } }

        public Panel PanelKerelem { get { return APanel; } }
        public Panel PanelAllapot { get { return AllapotPanel; } }
        public Panel PanelElutasitas { get { return PanelElutKerelem; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // AutoPostBack makes a status change post back at once, so visibility updates without
            // a save; the handler is attached again on each request.
            InputDropDownSimpleEljarasAllapot.GetControl.AutoPostBack = true;

            InputDropDownSimpleEljarasAllapot.GetControl.SelectedIndexChanged += InputDropDownSimpleEljarasAllapot_SelectedIndexChanged;

            // Each popup is given APanel and the master's button panel; the OK handlers keep
            // Kerelmezo and JogiSzemely mutually exclusive.
            PopupKerelmezo.myInit(InputPairsButtonKerelmezoID.GetButton, "SzeUgyfel", InputPairsButtonKerelmezoID.GetPairs, "u.Ugyfelid", new Panel[2] { APanel, this.MyMasterControl.getPanelBTN() });
            PopupKerelmezo.ButtonOK.Click += new ImageClickEventHandler(ButtonKerelmezo_Click);
            PopupJogiSzemely.myInit(InputPairsButtonJogiSzemelyID.GetButton, "JogiSzemely", InputPairsButtonJogiSzemelyID.GetPairs, "jsz.JogiSzemelyID", new Panel[2] { APanel, this.MyMasterControl.getPanelBTN() });
            PopupJogiSzemely.ButtonOK.Click += new ImageClickEventHandler(ButtonJogiszemely_Click);

            PopupUgyintezo.myInitD(BrowseButtonUgyintezo, "Dolgozo", InputDropDownSimpleUgyintezoID, null, new Panel[2] { APanel, this.MyMasterControl.getPanelBTN() });

            this.InputDropDownSimpleMeginditva.AutoPostBack = true;
            this.InputDropDownSimpleMeginditva.GetControl.SelectedIndexChanged += DropDownListMeginditva_SelectedIndexChanged;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Runs only when a date is entered; the year of InputDateDatum picks between the two
            // label wordings, with years before the cutoff getting the first.
            if (this.InputDateDatum.Text != string.Empty)
            {
                if (this.InputDateDatum.Date.Year < 2018)
                {
                    this.InputDateElutJogero.LabelDate = "Elutasítás jogerős:";
                }
                else
                {
                    this.InputDateElutJogero.LabelDate = "Elutasítás végleges:";
                }
            }
        }
        #region kozelmezoegyikeselse
        protected void ButtonKerelmezo_Click(object sender, EventArgs e)
        {
            if (InputPairsButtonKerelmezoID.Text.Length > 0) // kerelmezo kell hogy kitoltesre keruljon ha nem uresen visszatoltjuk a jogi szemely textboxjat majd reseteljuk annak az adattartalmat
            {
                InputPairsButtonJogiSzemelyID.GetPairs.resetData();
                // The field just filled moves to group InsAlapData and the other to InsAlapData2,
                // so the groups depend on which party was picked last.
                InputPairsButtonKerelmezoID.ValidationGroup = "InsAlapData";
                InputPairsButtonJogiSzemelyID.ValidationGroup = "InsAlapData2";
            }
        }
        private void ButtonJogiszemely_Click(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonJogiSzemelyID.Text.Length > 0)
            {
                // Mirror of ButtonKerelmezo_Click: picking a JogiSzemely clears Kerelmezo and
                // swaps the groups the other way.
                InputPairsButtonKerelmezoID.GetPairs.resetData();
                InputPairsButtonKerelmezoID.ValidationGroup = "InsAlapData2";
                InputPairsButtonJogiSzemelyID.ValidationGroup = "InsAlapData";

            }
        }
        #endregion

        private void InputDropDownSimpleEljarasAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EventInputDropDownSimpleEljarasAllapot();
        }

        /// <summary>
        /// Meginditva is shown only for dropdown value "F"; the procedural-act list only for "0",
        /// the dropdown value that loadData maps stored "F" to.
        /// </summary>
        private void EventInputDropDownSimpleEljarasAllapot()
        {

            // Also called after loadData and resetControls, so visibility always follows the
            // current value, not only user changes.
            this.InputDropDownSimpleMeginditva.Visible = this.InputDropDownSimpleEljarasAllapot.Value.Equals("F"); // ha helyben hagyva
            InputDropDownEljarasiCselekmeny.Visible = this.InputDropDownSimpleEljarasAllapot.Value.Equals("0");
        }

        public void loadData(SqlConnection con, String felvetelid)
        {
            // Both status dropdowns start disabled; only stored status S enables them again below.
            this.InputDropDownEljarasiCselekmeny.Visible = false;
            this.InputDropDownSimpleEljarasAllapot.Enabled = this.InputDropDownSimpleMeginditva.Enabled = false;


            // Stored F shows as dropdown 0 with EljarasiCselekmeny visible. N and E both show as F
            // and are told apart by Meginditva 0 or 1. M, A and S map to themselves. Any other
            // letter leaves the dropdown values unchanged.
            switch (TextBoxDBAllapot.Text)
            {
                case "F":
                    this.InputDropDownSimpleEljarasAllapot.Value = "0";
                    this.InputDropDownEljarasiCselekmeny.Visible = true;
                    break;
                case "M":
                    this.InputDropDownSimpleEljarasAllapot.Value = "M";
                    break;
                case "A":
                    this.InputDropDownSimpleEljarasAllapot.Value = "A";
                    break;
                case "N":
                    this.InputDropDownSimpleEljarasAllapot.Value = "F";
                    this.InputDropDownSimpleMeginditva.Value = "0";
                    break;
                case "E":
                    this.InputDropDownSimpleEljarasAllapot.Value = "F";
                    this.InputDropDownSimpleMeginditva.Value = "1";
                    break;
                case "S":
                    this.InputDropDownSimpleEljarasAllapot.Value = "S";
                    this.InputDropDownSimpleMeginditva.Enabled = this.InputDropDownSimpleEljarasAllapot.Enabled = true;
                    break;
            }

            EventInputDropDownSimpleEljarasAllapot();
            // The Elutasitas date is mandatory only when Meginditva is 0, e.g. after loading
            // stored N.
            bool isKerelemElutasitas = this.InputDropDownSimpleMeginditva.Value.Equals("0");
            this.InputDateElutasitasDatum.Must = isKerelemElutasitas;

        }

        public void beforeSave() // Azt fogja mondani hogy helyben hagyva vagy nem, ezt alakitsuk at ra 
        {
            // Inverse of loadData: dropdown 0 becomes F, F with Meginditva 0 becomes N, and F with
            // Meginditva 1 becomes E; stored N loads as F/0 and saves back as N. Unmatched values,
            // or F with any other Meginditva, leave TextBoxDBAllapot unchanged.
            switch (this.InputDropDownSimpleEljarasAllapot.Value)
            {
                case "0":
                    TextBoxDBAllapot.Text = "F";
                    break;
                case "M":
                    TextBoxDBAllapot.Text = "M";
                    break;
                case "A":
                    TextBoxDBAllapot.Text = "A";
                    break;
                case "F":
                    if (this.InputDropDownSimpleMeginditva.Value.Equals("0"))
                    {
                        TextBoxDBAllapot.Text = "N";
                    }
                    else if (this.InputDropDownSimpleMeginditva.Value.Equals("1"))
                    {
                        TextBoxDBAllapot.Text = "E";
                    }
                    break;
                case "S":
                    TextBoxDBAllapot.Text = "S";
                    break;
            }
        }

        public void newData()
        {
            // New records default to status F with Meginditva 1, which beforeSave stores as E.
            this.InputDropDownSimpleEljarasAllapot.Visible = this.InputDropDownSimpleMeginditva.Visible = true;
            this.InputDropDownEljarasiCselekmeny.Visible = false;
            this.InputDropDownSimpleEljarasAllapot.Enabled = this.InputDropDownSimpleMeginditva.Enabled = true;
            this.InputDropDownSimpleEljarasAllapot.Value = "F";
            this.InputDropDownSimpleMeginditva.Value = "1";
        }


        /// <summary>
        /// Must be called before Page_Load; it resolves the master control from the page and keeps
        /// the popups that Page_Load initialises.
        /// </summary>
        public void myInit(WinIKSZ MyMasterPage, Popup PopupKerelmezo, Popup PopupJogiSzemely, Popup PopupUgyintezo)
        {
            this.MyMasterPage = MyMasterPage;
            MyMasterControl = MyMasterPage.getMasterControl();

            this.PopupKerelmezo = PopupKerelmezo;
            this.PopupJogiSzemely = PopupJogiSzemely;
            this.PopupUgyintezo = PopupUgyintezo;
        }

        public void loadControls(DataTable dt)
        {
        }

        public void resetControls()
        {
            // Resets every control in APanel to its default, then reapplies the status-driven
            // visibility; the Ugyintezo default is applied only if myInit supplied a master page.
            kozszolgalati.Classes.Controls_Muveletek.ControlDefaultRecursive(APanel, 1);
            this.EventInputDropDownSimpleEljarasAllapot();
            if (MyMasterPage != null)
            {
                MyMasterPage.setUgyintezo(this.InputDropDownSimpleUgyintezoID);
            }
        }
        private bool defaultValue()
        {
            return true;
        }

        private void DropDownListMeginditva_SelectedIndexChanged(object sender, EventArgs e)
        {
            meginditvaAllapotChange();
        }
        private void meginditvaAllapotChange()
        {
            // Only Meginditva value 0 counts as Elutasitas; any other value hides the Elut part.
            bool elutasit = new string[] { "0" }.Contains(
                                    this.InputDropDownSimpleMeginditva.GetControl.SelectedValue) ? true : false;

            setElutasitVisible(elutasit);
        }

        private void setElutasitVisible(bool par = false)
        {
            // Panel visibility, the mandatory date and the required marker on
            // InputTextElutIktatoSzam all follow the one flag.
            PanelElutKerelem.Visible = InputDateElutasitasDatum.Must = par;
            InputTextElutIktatoSzam.LabelKotelezo = par;

            if (par)
            {
                // The literals inject table markup that closes the current row and opens a new
                // framed cell around PanelElutKerelem; they are emptied when the panel is hidden,
                // so no extra row is rendered.
                LiteralNewRow.Text = "</td></tr><tr><td style='height:2px;'></td></tr><tr><td class=\"keret\">";
                LiteralEndRow.Text = "</td></tr>";
            }
            else
            {
                LiteralNewRow.Text = "";
                LiteralEndRow.Text = "";
            }
        }
    }
}
