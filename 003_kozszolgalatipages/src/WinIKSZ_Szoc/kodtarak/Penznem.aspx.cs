/*
 * Edits the Penznem code table. Page_Load binds the filter grid and detail tab through
 * InitLeszarmazottDataSzukito and replaces the master control's edit and post handling with
 * onUpdate and onPost, with onNew for new records. When the default checkbox is checked, both save
 * paths pass DataBase_Func an extra statement that sets [Default] to 0 on every Penznem row. Save
 * errors are caught and shown through the master page's exception label.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using kozszolgalati.pages.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    /// <summary>
    /// Summary description for Penznem.
    /// </summary>
    public class Penznem : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected InputText InputTextRovidNev;
        protected AjaxControlToolkit.FilteredTextBoxExtender PenznemNev_FilteredTextBoxExtender;
        protected InputText InputTextPenznemNev;
        protected AjaxControlToolkit.FilteredTextBoxExtender Precizio_FilteredTextBoxExtender;
        protected InputTextSimple InputTextSimplePrecizio;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxDefault;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Maximizes the layout only for two specific user full names; a null name is compared
            // as empty text.
            if ((MyMasterPage.getUserFullName() ?? "").Equals("Minta Béla") || (MyMasterPage.getUserFullName() ?? "").Equals("Példa Anna"))
            {
                MyMasterPage.MyMaster.Maximalize = true;
            }
            
            // Binds the filter and grid to the "Penznem" table keyed by T.PenznemID and passes
            // IsPostBack so the helper can tell first loads from postbacks.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "Penznem", "T.PenznemID", SzukitoControlMaster.DsMaster, this.IsPostBack, ImageButtonReturn);

            // ASP.NET does not keep event wiring between requests, so the handlers are attached
            // again on each load. The built-in edit and post handlers are disabled before the
            // page's own are attached.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);
        }

        protected void onNew(System.Object sender, System.EventArgs e)
        {
            // Starts each new record unchecked, so it becomes the default only if the user ticks
            // the box.
            GraphicalCheckBoxDefault.Checked = false;
        }

        private void onUpdate(System.Object sender, System.EventArgs e)
        {
            string UpdateQ = "";
            // When unchecked, the extra statement is an empty string but is still passed in the
            // array.
            if (GraphicalCheckBoxDefault.Checked)
            {
                UpdateQ = "UPDATE Penznem SET [Default]=0;";
            }
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (conn.State.Equals(ConnectionState.Open) == false)
                {
                    conn.Open();
                }
                try
                {
                    // The selected grid row's key is parsed as an int. With no selection or a
                    // failing update, the exception reaches the catch below, and Edit and
                    // setEditData are skipped.
                    DataBase_Func.UpdateDBPluss(conn, int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()), "Penznem", "PenznemID", new string[] { UpdateQ }, false, MyMasterPage.TextAdmin, PanelAdatok);
                    MyMasterControl.Edit();
                    MyMasterControl.setEditData(conn, true);
                }
                catch (Exception uj_exc) { MyMasterPage.SetExceptionLabel(uj_exc, null); }
            }
        }

        private void onPost(System.Object sender, System.EventArgs e)
        {
            string InsertQ = "";
            if (GraphicalCheckBoxDefault.Checked)
            {
                InsertQ = "UPDATE Penznem SET [Default]=0;";
            }
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(conn.State == ConnectionState.Open))
                {
                    conn.Open();
                }
                try
                {
                    // Runs the same way as onUpdate, except that it inserts a new row from
                    // PanelAdatok instead of updating the selected key.
                    DataBase_Func.InsertDBPlus(conn, Page, "Penznem", new string[] { InsertQ }, false, PanelAdatok);
                    MyMasterControl.Post();
                    MyMasterControl.setPostData(conn, true);
                }
                catch (Exception uj_exc) { MyMasterPage.SetExceptionLabel(uj_exc, null); }
            }
        }
    }
}
