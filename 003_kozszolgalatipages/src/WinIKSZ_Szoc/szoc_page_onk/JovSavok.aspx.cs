/*
 * Keeps income bands for a care form chosen in a dropdown, which lists the active forms for the
 * master page's database type and module. Page_Load fills the lists on the first load only. On
 * every request it then sets the grid's data source parameter from the selection and wires the
 * master control's buttons, the find button and the three calculate buttons. Each calculate
 * handler turns a percentage into an amount using getONYM, which is cached in ViewState. A new
 * record can only be started once a care form is selected, and that form's ID is copied into the
 * record.
 */
using Fuggvenyek;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public class JovSavok : System.Web.UI.Page
    {
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected System.Web.UI.WebControls.Panel PanelSelect;
        protected System.Web.UI.WebControls.DropDownList DDLEllformaSelect;
        protected System.Web.UI.WebControls.Label LabelInfo;
        protected System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.Panel PanelAdatok;
        protected System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputText InputTextJovSavMin;
        protected kozszolgalati.pages.UserControls.InputText InputTextJovSavSzazalekMin;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxJovSavMinPlus1;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBCalcMin;
        protected kozszolgalati.pages.UserControls.InputText InputTextJovSavMax;
        protected kozszolgalati.pages.UserControls.InputText InputTextJovSavSzazalekMax;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxJovSavMaxMinus1;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBCalcMax;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected kozszolgalati.pages.UserControls.InputText InputTextOsszeg;
        protected kozszolgalati.pages.UserControls.InputText InputTextOsszegSzazalek;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBCalcOsszeg;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogcimID;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownPlusFeltetel;
        protected BelneDex.TextBoxDB TextBoxDBEllformaID;

        /// <summary>
        /// Reads the value from DBFuncs.Settings.getONYM once and stores it in ViewState under
        /// "ONYM", so later postbacks of the same page reuse it instead of reading it again; the
        /// cast needs the stored value to be a double.
        /// </summary>
        private double getONYM
        {
            get
            {
                if (this.ViewState["ONYM"] == null)
                {
                    this.ViewState["ONYM"] = DBFuncs.Settings.getONYM(null);
                }

                return (double)this.ViewState["ONYM"];
            }
        }

        /// <summary>
        /// Shown in the master page's message label by each calculate handler when its percentage
        /// field is empty.
        /// </summary>
        static string STR_NINCS_SZAZALEK = "Nem adott meg % értéket";
        /// <summary>
        /// Each row is text, value and a third column, passed as they stand to
        /// fillControlWithArray3Aktiv to fill the plus-condition dropdown.
        /// </summary>
        public static string[,] VIEW_JOGALLAS = new string[,]
        {
            {"családos", "1", "1"},
            {"nyugdíjas", "2", "0"},
            {"egyedül élő", "3", "1"},
            {"tanuló", "4", "0"}
        };

        protected void Page_Load(object sender, EventArgs e)
        {

            // The cast throws if the page runs under a master page of another type; every later
            // call depends on it.
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatok, null, TabContainer2);

                string DBTipus = MyMasterPage.getDBTipus().ToString();
                string ModulID = MyMasterPage.getModulID().ToString();
                // The SQL is built by formatting the master page's database type and module ID
                // into the text, ordered by full name.
                Control_Functions.fillControl(DDLEllformaSelect, String.Format(@"
select
EllformaID, EllFormaTeljesNev
FROM EllForma
WHERE EllFormaID NOT LIKE  '-%' AND DBTipus = {0} AND ModulID = {1} AND Aktiv=1
ORDER BY EllFormaTeljesNev"
                    , DBTipus, ModulID), "EllformaID", String.Empty, true);

                // Called directly so the title dropdown and the info label match the first
                // selection before the user changes anything.
                DDLEllformaSelect_SelectedIndexChanged(null, null);

                Control_Functions.fillControlWithArray3Aktiv(InputDropDownPlusFeltetel.GetControl, VIEW_JOGALLAS, true ,true, true);
            }

            // Runs on every request, so the grid always queries with the current selection; an
            // empty selection is sent as "0".
            dsMaster.SelectParameters[0].DefaultValue = String.IsNullOrEmpty(DDLEllformaSelect.SelectedValue) ? "0" : DDLEllformaSelect.SelectedValue;

            // The delete button is hidden before InitLeszarmazottDataSzukito runs and shown again
            // at the end of Page_Load.
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "TTEgyfoJovSavok", "ID", dsMaster, IsPostBack, ImageButtonReturn);

            Control_Functions.setPanelAdatokWidth(PanelAdatok);

            // Event subscriptions are not kept across postbacks, so they are attached again on
            // each request, before control events fire.
            DDLEllformaSelect.SelectedIndexChanged += DDLEllformaSelect_SelectedIndexChanged;

            ILBCalcMin.setEvent(onCalcMin);
            ILBCalcMax.setEvent(onCalcMax);
            ILBCalcOsszeg.setEvent(onCalcOsszeg);

            // The master's own new handler is switched off, so OnNew can first check that a care
            // form is selected.
            MyMasterControl.disableNewHandler();
            MyMasterControl.getNewButton().Click += OnNew;

            // After post, edit, cancel or back, the selector panel is shown again, undoing the
            // hiding done in OnNew.
            MyMasterControl.getPostButton().Click += OnPostOrEditOrBack;
            MyMasterControl.getEditButton().Click += OnPostOrEditOrBack;
            MyMasterControl.getCancelButton().Click += OnPostOrEditOrBack;
            MyMasterControl.getBackButton().Click += OnPostOrEditOrBack;

            SzukitoControlMaster.ButtonFind.Click += ButtonFind_Click;
            MyMasterControl.ButtonDeleteVisible = true;
        }


        private void ButtonFind_Click(object sender, ImageClickEventArgs e)
        {
            // Rebuilds the title list and the label for the current selection.
            DDLEllformaSelect_SelectedIndexChanged(sender, null);
        }

        private void OnPostOrEditOrBack(object sender, ImageClickEventArgs e)
        {
            PanelSelect.Visible = true;
        }

        private void OnNew(object sender, ImageClickEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(DDLEllformaSelect.SelectedValue))
            {
                LabelInfo.Text = "Új sáv felvitele előtt válasszon ellátást.";
            }
            else
            {
                MyMasterControl.New();
                // The selector is hidden while the new record is open. A DropDownList's Text
                // returns its selected value, so the form ID field gets the selected ID.
                PanelSelect.Visible = false;
                ((TextBox)this.TextBoxDBEllformaID).Text = DDLEllformaSelect.Text;
            }
        }

        private void DDLEllformaSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            long ellformaID;
            // TryParse means an empty or non-numeric selection is formatted as 0, so only a number
            // is put into the SQL text.
            Control_Functions.fillControl(InputDropDownJogcimID.GetControl, String.Format(@"
select
JogcimID, JogcimTeljesNev
FROM EllJogcim
WHERE EllFormaID = {0}
ORDER BY JogcimTeljesNev",long.TryParse(DDLEllformaSelect.SelectedValue, out ellformaID)?ellformaID.ToString():"0"), "JogcimID", String.Empty, true);


            if (!String.IsNullOrWhiteSpace(DDLEllformaSelect.SelectedValue))
            {
                LabelInfo.Text = DDLEllformaSelect.SelectedItem.Text + " , jövedelem sávok:";
            }
            else
            {
                LabelInfo.Text = "Nincs kiválasztott ellátás, válasszon ellátást.";
            }
        }

        /// <summary>
        /// Example: 25 in the percentage field with getONYM at 28502 gives 7125.5. Math.Round
        /// rounds halves to the even number, giving 7126, and the ticked +1 box makes it 7127.
        /// </summary>
        private void onCalcMin(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(InputTextJovSavSzazalekMin.Text))
            {
                MyMasterPage.getLBLMessage().Text = STR_NINCS_SZAZALEK;
                return;
            }

            InputTextJovSavMin.Text = (Math.Round(InputTextJovSavSzazalekMin.DoubleValue / 100 * getONYM) + (GraphicalCheckBoxJovSavMinPlus1.Checked ? 1 : 0)).ToString();
        }

        private void onCalcMax(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(InputTextJovSavSzazalekMax.Text))
            {
                MyMasterPage.getLBLMessage().Text = STR_NINCS_SZAZALEK;
                return;
            }

            // Same as onCalcMin, but the ticked box subtracts one: 150 percent of 28500 is 42750,
            // which becomes 42749.
            InputTextJovSavMax.Text = (Math.Round(InputTextJovSavSzazalekMax.DoubleValue / 100 * getONYM) + (GraphicalCheckBoxJovSavMaxMinus1.Checked ? -1 : 0)).ToString();
        }

        private void onCalcOsszeg(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(InputTextOsszegSzazalek.Text))
            {
                MyMasterPage.getLBLMessage().Text = STR_NINCS_SZAZALEK;
                return;
            }

            // Rounds the same way, without a +1 or -1 adjustment.
            InputTextOsszeg.Text = Math.Round(InputTextOsszegSzazalek.DoubleValue / 100 * getONYM).ToString();
        }
    }
}
