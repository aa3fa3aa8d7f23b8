/*
 * Runs the code-table page for table AfaKulcs, keyed by AfaKulcsID. Page_Load hands the grid,
 * filter and edit panel to the master page and hooks the master's New and Delete buttons. The
 * Delete click goes to onDelete, which removes no row. It flips the selected row's Aktiv flag, so
 * the one button both deactivates and restores a row.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using System.Data.SqlClient;
using AjaxControlToolkit;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls;

using BelneDex;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class AfaKulcs : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsAFA;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected InputText InputTextMegnevezes;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderKulcs;
        protected InputTextSimple InputTextSimpleKulcs;
        protected InputText InputTextRovidNev;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;

        /// <summary>
        /// Runs on every request, postbacks included, because the Click handlers attached here are
        /// not kept between requests. Without them, New and Delete clicks would not reach onNew and
        /// onDelete.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "AfaKulcs", "AfaKulcsID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);
        }

        /// <summary>
        /// Only presets the Aktiv checkbox. The row is saved by whatever the master control does on
        /// New.
        /// </summary>
        private void onNew(Object sender, ImageClickEventArgs e)
        {
            // New rows start out active.
            GraphicalCheckBoxAktiv.Checked = true;
        }

        private void onDelete(Object sender, EventArgs e)
        {
            try
            {
                // v is 0 when the Aktiv box is checked and -1 when it is not, so v1 is 0 or 1.
                // Checked: v=0, v1=0, and the row is set inactive. Unchecked: v=-1, v1=1, and the
                // row is restored.
                Int32 v = (GraphicalCheckBoxAktiv.Checked ? 1 : 0) - 1;
                Int32 v1 = v * (-1);
                // The key comes from the grid selection. With nothing selected,
                // SelectedValue.ToString() throws, and the catch below shows the error through
                // SetExceptionLabel.
                String MySQLUpdateT01 = String.Format("UPDATE AfaKulcs SET [Aktiv]=" + v1.ToString() + " WHERE AfaKulcsID={0};", Int32.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()));

                using (SqlConnection c = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!c.State.Equals(ConnectionState.Open))
                    {
                        c.Open();
                    }
                    DataBase_Func.UpdateDBPluss(c, Int32.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()), "AfaKulcs", "AfaKulcsID",
                        new String[] { MySQLUpdateT01 }, false, MyMasterPage.TextAdmin);
                    MyMasterControl.setEditData(c, true);
                }
                // Called after the using block has closed the connection.
                MyMasterControl.Edit(false, null, false, null, false);
                // v1 is 0 exactly when the box was checked, so this branch means the row has just
                // been deactivated.
                if (GraphicalCheckBoxAktiv.Checked && v1 == 0)
                {
                    MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_Torles, false);
                }
                else
                {
                    MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_VISSZAALLITAS, false);
                }
            }
            catch (Exception Ex)
            {
                MyMasterPage.SetExceptionLabel(Ex, null);
            }
        }
    }
}
