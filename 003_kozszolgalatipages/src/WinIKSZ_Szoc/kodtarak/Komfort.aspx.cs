/*
 * List page for table "SzeHaztartasKomfort", keyed by T.ID, on which New and Delete are hidden.
 * The page is wired to the master page on every load, and SetControlMax runs on
 * PanelAdatMegjelenito only on the first request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Komfort : System.Web.UI.Page
    {
        #region Declaration
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // The chained assignment sets both ButtonNewVisible and ButtonDeleteVisible to false.
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SzeHaztartasKomfort", "T.ID", 
                SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            if (!IsPostBack){
            MyMasterPage.SetControlMax(PanelAdatMegjelenito, null, TabContainer2);
            }
        }
    }
}
