/*
 * Edits the records of table "SzeVeszOka", keyed by "VeszOkaID", through the WebIKSZ master page's
 * grid-and-detail handling. The only behaviour added here is that a new record starts with
 * GraphicalCheckBoxAktiv checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Gyamugy
{
    public class VeszOka : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;           

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputText InputTextVeszOka;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRovidites;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Called on every request with IsPostBack, so the master can handle first loads and
            // postbacks differently.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "SzeVeszOka", "VeszOkaID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // onNew takes plain EventArgs. It still fits ImageClickEventHandler because
            // ImageClickEventArgs derives from EventArgs.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
        }

        protected void onNew(object sender, EventArgs e)
        {
            // Runs when New is clicked, so every newly created record starts in the checked state
            // unless the user changes it.
            GraphicalCheckBoxAktiv.CheckState = BelneDex.CheckState.Checked;
        }
    }
}
