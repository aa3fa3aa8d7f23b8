/*
 * Prepares the group list page on every request by handing the filter control, grid, tabs, panels
 * and return button to the master page's shared setup for the IratmintaCsoport table, keyed on ID.
 * The master control must be fetched first, since the later steps go through it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Configuration;

namespace kozszolgalati.pages.iratminta
{
    public partial class IratmintaCsoport : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Passes the current module bit to the master query as its ModulKod parameter.
            SzukitoControlMaster.DsMaster.SelectParameters["ModulKod"].DefaultValue = WebIKSZ.GetModulBit().ToString();
            // Both buttons are hidden, so rows cannot be added or deleted from this page.
            MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonDeleteVisible = false;

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok
                , "IratmintaCsoport", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatMegjelenito, null, TabContainer2);
            }
        }
    }
}
