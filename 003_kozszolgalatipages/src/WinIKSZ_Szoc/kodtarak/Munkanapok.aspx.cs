/*
 * Wires the page for table "SpecialisNapok" and hides RadioButtonListUnnep whenever
 * CheckBoxmunkanap is checked. The same rule runs when the checkbox changes and when a grid row is
 * selected, so the list follows the checkbox in both cases.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Munkanapok : System.Web.UI.Page
    {
        #region Declaration
        private WebIKSZ MyMasterPage;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SpecialisNapok", "ID", 
                SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Both handlers are attached on every load, because subscriptions are not kept between
            // requests.
            CheckBoxmunkanap.CheckedChanged += CheckBoxmunkanap_CheckedChanged;
            SzukitoControlMaster.Grid.SelectedIndexChanged += GridViewData_SelectedIndexChanged;
        }


        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, a checked box hides the list and an unchecked box shows it.
            RadioButtonListUnnep.Visible = !CheckBoxmunkanap.Checked;
        }

        private void CheckBoxmunkanap_CheckedChanged(object sender, EventArgs e)
        {
            RadioButtonListUnnep.Visible = !CheckBoxmunkanap.Checked;
        }
    }
}
