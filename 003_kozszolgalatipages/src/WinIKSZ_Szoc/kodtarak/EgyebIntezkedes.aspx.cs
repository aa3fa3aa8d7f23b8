/*
 * Code-table page for other measures. Each request runs the master's shared init for
 * "EllIntezkedes" keyed by "EgyebIntezkedesID". It also hooks the master's New button, so starting
 * a new entry ticks the Aktiv check box.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.Classes;
using System.Data.SqlClient;


namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class EgyebIntezkedes : System.Web.UI.Page
    {
        public EgyebIntezkedes()
        {

        }

        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "EllIntezkedes", "EgyebIntezkedesID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // ASP.NET does not keep event wiring between requests, so the handler is attached
            // again on every load, postbacks included; otherwise the New click would go unhandled
            // here.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(EgyebIntezkedes_Click);
        }

        private void EgyebIntezkedes_Click(object sender, ImageClickEventArgs e)
        {
            // Only a New click sets the box, so existing records keep their own value.
            CheckBoxAktiv.Checked = true;
        }

        protected InputText InputTextEgyebIntezkedes;
        protected System.Web.UI.WebControls.CheckBox CheckBoxAktiv;

    }
}
