/*
 * Code-behind for a list-and-detail page for table "KedvKeplet", keyed by T.KepletID. On every
 * load it takes the master page and its button control and passes the grid, filter control, tab
 * container, data panel and data source to InitLeszarmazottDataSzukito. It then attaches OnNew to
 * the New button.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Keplet : System.Web.UI.Page
    {
        #region Declaration
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "KedvKeplet", "T.KepletID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // The handler is attached on every load, postbacks included, because event
            // subscriptions are not kept between requests.
            MyMasterControl.getNewButton().Click += OnNew;
        }
        private void OnNew(object sender, System.EventArgs e)
        {
            // A new record starts with the master page's getModulID value in TextBoxDBModulID.
            TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
        }
    }
}
