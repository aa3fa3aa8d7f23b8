/*
 * Manages EllAddTetel items under the EllAddTorzs entry named Gyermekintézmény. On each load,
 * Page_Load calls the master control's disablePostHandler and disableDeleteHandler and attaches
 * onPost and onDelete to its buttons. It then hands the grid, tabs and AddTetelID key to the
 * master page's filter setup. onDelete refuses while EllAddons rows reference the item, and onPost
 * inserts the name before calling Post.
 */
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class GyermekIntezmeny : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)(this.Page.Master);
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // Handlers added in code are lost between requests, so this wiring runs on every load,
            // postbacks included; otherwise clicks would not reach onPost or onDelete.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllAddTetel", "AddTetelID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
        private void onDelete(Object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != System.Data.ConnectionState.Open)
                {
                    con.Open();
                }

                String sqlStrKategoriaCheck = "SELECT COUNT(*) AS Darab FROM EllAddons EA WHERE EA.Field2 = @AddTetelID";
                int kategoriaDarab;
                using (SqlCommand cmd = new SqlCommand(sqlStrKategoriaCheck, con))
                {
                    // A null selection goes out as DBNull; Field2 = NULL matches no row under
                    // default null comparison, so the count is 0.
                    cmd.Parameters.AddWithValue("@AddTetelID", (object)MyMasterControl.SelectedValue ?? DBNull.Value);
                    kategoriaDarab = Convert.ToInt32(cmd.ExecuteScalar());
                }

                // Example: two EllAddons rows whose Field2 equals the selected ID give 2, so only
                // the message shows and Delete is never called.
                if (kategoriaDarab > 0)
                {
                    MyMasterPage.setLBLMessage("<br>Már van rögzítve támogatáson a tétel, ezért nem törölhető!", false);
                    return;
                }
                MyMasterControl.Delete(con, true, false, false);
            }
        }

        private void onPost(Object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != System.Data.ConnectionState.Open)
                {
                    con.Open();
                }

                // Quotes are doubled to keep the name inside the SQL literal: a'b becomes a''b; a
                // null Text inserts an empty name.
                String megnevezes = (InputTextMegnevezes.Text ?? String.Empty).Replace("'", "''");
                // If no TorzsNev row matches, the subquery yields a NULL AddTorzsID; if several
                // match, SQL Server rejects the statement.
                String sqlStr = "INSERT INTO EllAddTetel (Megnevezes, AddTorzsID, Aktiv) " +
                                "VALUES('" + megnevezes + "', (SELECT EAT.AddTorzsID FROM EllAddTorzs EAT WHERE EAT.TorzsNev LIKE 'Gyermekintézmény'), 1);";

                Fuggvenyek.DBFuncs.execSqlcon(con, sqlStr, this.Page, 0);
                MyMasterControl.Post();
            }
        }
    }
}
