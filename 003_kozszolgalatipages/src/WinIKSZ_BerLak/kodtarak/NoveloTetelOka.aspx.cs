/*
 * Code-table page for BerLakNovelesOk rows keyed by ID, built like LevonasOka: delete and new
 * buttons hidden, grid and detail handling delegated to InitLeszarmazottDataSzukito, the name
 * field locked on row selection and reopened by the new button's handler.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class NoveloTetelOka : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;//új gomb nem kell
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerNoveloTetelOkaMain, PanelAdatok, "BerLakNovelesOk", "ID", SzukitoControlMaster.DsMaster, this.IsPostBack, ImageButtonReturn);
            // Attached on every load so the handler is present on the postback raised by a grid
            // selection.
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
            // A selected existing row keeps its name read-only.
            InputTextMegnevezes.Enabled = false;
        }
        protected void onNew(object sender, EventArgs e)
        {
            // Unlike LevonasOka.onNew, CheckBoxAktiv is not ticked here; only the name field is
            // reopened.
            InputTextMegnevezes.Enabled = true;
        }
    }

}
