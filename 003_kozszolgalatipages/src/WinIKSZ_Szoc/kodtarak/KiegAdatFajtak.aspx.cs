/*
 * Sets up a list page for table "EllAddTorzs", keyed by AddTorzsID, where records can be edited
 * but not created or deleted. The grid's data source is filtered by the master page's database
 * type; New and Delete are hidden and Edit is shown. When a grid row is selected, the name input
 * and the dropdown are disabled, so only the other fields stay editable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class KiegAdatFajtak : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        private string adatbazis_tipusa;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();
            // The DBTipus select parameter is set on every request, before the page is wired to
            // the data source, from the master page's getDBTipus.
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
            MyMasterControl.ButtonNewVisible = false;
            MyMasterControl.ButtonEditVisible = true;
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllAddTorzs", "AddTorzsID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // The handler runs after the grid's selection changes; the page attaches it on each
            // load.
            SzukitoControlMaster.Grid.SelectedIndexChanged += SelectedIndexChanged;
            MyMasterControl.showButtons(false);
        }

        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            // The name and control dropdown stay read-only for an existing record.
            InputTextTorzsNev.Enabled = false;
            DropDownListControl.Enabled = false;
        }
    }
}
