/*
 * Edits the records of table "Gepjarmu", keyed by "GepjarmuID", through the grid-and-detail
 * handling that the WebIKSZ master page provides. Page_Load runs on every request. It gives the
 * master the grid, tab container, detail panel and return button. It then connects a popup that
 * fills the InputPairsButtonVezetoID pair from "dolgozo" rows. Finally it hooks the master's New
 * button so a blank record starts with today's date and the active box ticked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.Etkeztetes.kodtarak
{
    public class GepjarmuForm : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputText InputTextGepjarmuNev;
        protected kozszolgalati.pages.UserControls.InputText InputTextRendszam;
        protected kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonVezetoID;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxActiv;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected BelneDex.TextBoxDB TextBoxDBRogzitesDatuma;
        protected kozszolgalati.pages.UserControls.InputText InputTextNote;
        protected kozszolgalati.pages.UserControls.Popup PopupVezeto;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this page is placed under a master of
            // another type, and every later step depends on it.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            
            // IsPostBack is passed through so the master can tell a first load from a postback,
            // since this call runs on both.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "Gepjarmu", "GepjarmuID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            PopupVezeto.myInit(InputPairsButtonVezetoID.GetButton, "dolgozo", InputPairsButtonVezetoID.GetPairs,
                    "D.DolgozoID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // Event subscriptions are not kept between requests, so these handlers are attached
            // again on each load.
            PopupVezeto.ButtonOK.Click += ButtonDriverPlus_Click;

            MyMasterControl.getNewButton().Click += OnNew;
            Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }

        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // The custom format writes a four-digit year, a two-digit month and a two-digit day,
            // separated by literal dots.
            TextBoxDBRogzitesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            GraphicalCheckBoxActiv.Checked = true;
        }

        private void ButtonDriverPlus_Click(object sender, ImageClickEventArgs e)
        {
        }
    }
}
