/*
 * Code-table page for BerLakLevonasOk rows keyed by ID, with grid, filter and detail panel set up
 * by the master page's InitLeszarmazottDataSzukito. Selecting an existing row locks the name
 * field, while the new button's handler reopens it and ticks the active box.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class LevonasOka : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // The chained assignment hides both the delete and the new buttons.
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;//új gomb nem kell
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerLevonasOkaMain, PanelAdatok, "BerLakLevonasOk", "ID", SzukitoControlMaster.DsMaster, this.IsPostBack, ImageButtonReturn);
            // Both handlers are attached on every load, postbacks included, so they are present on
            // the request that raises them.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(MasterSelectedIndexChanged);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
                
            #region  Init Page
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(this.PanelKodtarak, null, null);
                
            }
            #endregion
        }

        public void MasterSelectedIndexChanged(object sender, EventArgs e)
        {
            InputTextMegnevezes.Enabled = false;
        }
        protected void onNew(object sender, EventArgs e)
        {
            InputTextMegnevezes.Enabled = CheckBoxAktiv.Checked = true;
        }
    }

}
