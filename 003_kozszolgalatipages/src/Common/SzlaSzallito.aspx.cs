/*
 * Supports editing supplier records. Each request wires the master page's filter grid, tab
 * container and detail panel to the SzlaSzallito data keyed by SzallitoID, and attaches the
 * master's New button to OnNew so a new record starts with default values. It also binds two
 * lookup popups that fill the settlement and street ID fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.Common
{
    public partial class SzlaSzallito : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "SzlaSzallito", "SzallitoID",
                SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Attached on every request, postbacks included, because event subscriptions are not
            // kept between requests; without it a New click would never reach OnNew.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            PopupCimHely.myInit(BrowseButtonCimHely, "CimTelepules", TextBoxInPairsSzallitoTelepulesID, "TelepulesID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok,this.MyMasterControl.getPanelBTN()});
            PopupUtca.myInit(BrowseButtonUtca, "CimUtca", TextBoxInPairsSzallitoUtcaID, "UtcaID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
        }

        /// <summary>
        /// Runs only for New, so existing records keep their stored values; fills the recorder
        /// field from the current user and sets fixed starting values.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            ((TextBox)TextBoxDBRogzitoID).Text = MyMasterPage.getUser();
            GraphicalCheckBoxAktiv.Checked = true;

            InputTextSimplePeldanyszam.Text = 3.ToString();
            InputTextSimpleFizetesiHatarido.Text = 8.ToString();
        }
    }
}
