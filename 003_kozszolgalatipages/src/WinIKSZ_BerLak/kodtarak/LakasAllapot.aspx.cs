/*
 * Sets up a code-table page for BerLakAllapot on the WebIKSZ master, where entries with the Ours
 * box checked are fixed. The master control's own edit and delete handling is switched off and
 * replaced by onUpdate and onDelete. These show a message for fixed entries and otherwise edit or
 * delete through the master control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Fuggvenyek.DBFuncs;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class LakasAllapot : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;

            if (!IsPostBack)
            {
                dataSourceCharge();
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "BerLakAllapot", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Edit handling is turned off before onUpdate is attached, leaving the fixed-entry
            // check to decide.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdate;

            MyMasterControl.disableDeleteHandler();

            MyMasterControl.getDeleteButton().Click += onDelete;

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
        }

        void onDelete(object sender, ImageClickEventArgs e)
        {
            // A checked Ours box only shows a message; any other row is deleted through the master
            // control on a newly opened connection.
            if (GraphicalCheckBoxOurs.Checked)
            {
                MyMasterPage.setLBLMessage($"Fix megnevezés, csak központilag törölhető!!");
            }
            else
            {
                using (var cn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!cn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        cn.Open();
                    }

                    MyMasterControl.Delete(cn);
                }
            }

        }

        void onUpdate(object sender, ImageClickEventArgs e)
        {
            // Fixed entries only get a message; others enter edit mode through Edit(true).
            if (GraphicalCheckBoxOurs.Checked)
            {
                MyMasterPage.setLBLMessage($"Fix megnevezés, csak központilag módosítható!!");
            }
            else
                MyMasterControl.Edit(true);
        }

        private void dataSourceCharge()
        {

            // The activity drop-down is filled from BerLakasok.ArrayAktivitas, and only on the
            // first request.
            InputDropDownAktivitas.loadFromArray(BerLakasok.ArrayAktivitas);
        }
    }
}
