/*
 * Family lookup page on the WinIKSZ master page. Each load hands its filter grid, tab container,
 * data panel and return button to the master's shared init with "SzeCsalad" and "CsaladID". It
 * then calls setVisibleEdit(false) and hides the master's button panel. Which grid columns stay
 * visible depends on whether a MODAL request parameter is present.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class CsaladSelect : System.Web.UI.Page
    {
        Szoc.WinIKSZ MyMasterPage;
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
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "SzeCsalad", "CsaladID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            
            // This runs on every request, postbacks included.
            MyMasterControl.setVisibleEdit(false);

            // Any MODAL value counts here, even an empty one. In that case only column 1 is
            // hidden; a normal open hides both column 0 and column 1.
            if (Request.Params["MODAL"] != null)
            {
                this.SzukitoControlMaster.Grid.Columns[1].Visible = false;
            }
            else
            {
                this.SzukitoControlMaster.Grid.Columns[0].Visible = false;
                this.SzukitoControlMaster.Grid.Columns[1].Visible = false;
            }

            MyMasterControl.getPanelBTN().Visible = false;      
        }
    }
}
