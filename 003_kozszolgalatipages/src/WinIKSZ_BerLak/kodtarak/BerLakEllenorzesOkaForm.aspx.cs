/*
 * Wires a code-table page to the master page's shared filter grid and detail panel. Page_Load
 * binds the grid, table "BerlakEllenorzesOka" and key "ID" through InitLeszarmazottDataSzukito,
 * then attaches the new-button and row-selection handlers again on every request. Selecting a row
 * locks the name field, the active checkbox and the delete controls whenever GraphicalCheckBoxOurs
 * is checked. A new record starts with the active box checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using kozszolgalati.pages.UserControls;
using Fuggvenyek;
using kozszolgalati.Classes;
using BelneDex;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System.Web.Services;
using AjaxControlToolkit;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakEllenorzesOkaForm : Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerlakEllenorzesOka", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // These are re-enabled on each load so that a lock set by OnSelect for an earlier row
            // does not carry over. OnSelect runs after Load in the same postback and can disable
            // them again.
            InputTextMegnevezes.Enabled = GraphicalCheckBoxActiv.Enabled = true;

            MyMasterControl.getNewButton().Click += OnNew_Click;
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;


            // Textbox-ok szélességének beállítása
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);

            if (!IsPostBack)
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

        }

        private void OnNew_Click(object sender, ImageClickEventArgs e)
        {
            GraphicalCheckBoxActiv.Checked = true;
        }

        void OnSelect(object sender, EventArgs e)
        {
            InputText inputText = InputTextMegnevezes;
            // This one chained assignment gives all four properties the same value. If
            // GraphicalCheckBoxOurs is checked, both delete controls are hidden and both inputs
            // are disabled. Otherwise all four are true.
            MyMasterControl.getDeleteButton().Visible = MyMasterControl.getLblMaster_DeleteButton().Visible = inputText.Enabled = GraphicalCheckBoxActiv.Enabled = !GraphicalCheckBoxOurs.Checked;
        }
    }
}
