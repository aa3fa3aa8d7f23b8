/*
 * Code-table page for BerlakOvezet rows, keyed by the column given as T.ID, with grid and detail
 * panel set up by InitLeszarmazottDataSzukito. Unlike the other code-table pages it keeps the new
 * button and puts OnUpdate and OnPost in place of the master control's edit and save handling.
 * Each opens its own connection to the main database for one Edit or Post call.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using System.Data;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class Ovezet : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            #region  Init Page
            if (!IsPostBack)
            {
                // Maximizing runs before InitLeszarmazottDataSzukito here and uses
                // PanelAdatMegjelenito together with TabContainer2.
                MyMasterPage.SetControlMax(this.PanelAdatMegjelenito, null, TabContainer2);
            }
            #endregion

            //Init Pages
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerlakOvezet", "T.ID", SzukitoControlMaster.DsMaster, this.IsPostBack, ImageButtonReturn);

            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnSelect);

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            // Each default handler is switched off before the page's own handler is attached to
            // the same button.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnUpdate);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
        }

        private void OnSelect(object sender, EventArgs e)
        {
        }

        private void OnNew(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // New rows start as active.
            this.GraphicalCheckBoxAktiv.Checked = true;
        }

        private void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The connection lives only for this call and is disposed when the using block ends,
            // after Post returns.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.Post(con, true, false, null, false);
            }

        }

        private void OnUpdate(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.Edit(con, true, null, false, null, false);
            }
        }
    }
}
