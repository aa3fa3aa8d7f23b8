/*
 * Edits BerLakPontJov rows. Each row holds a MinimumFo–MaximumFo range and a MinimumJov–MaximumJov
 * range within a GroupID. The master control calls the BeforePost and BeforeUpdate hooks. Each
 * rejects a minimum larger than its maximum, and each rejects a record whose two ranges both
 * overlap those of another row in the same group. A rejection stores the message in IsExMessage,
 * sets IsException and throws. The On_Post and On_Update click handlers show that stored message
 * when IsException is set.
 */
using System;
using System.Data;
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
    public partial class BerLakPontJovForm : Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The drop-down is filled and SetControlMax is applied only on the first request.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                
                dataSourceCharge();

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();

                    dataSourceCharge(con);
                }
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakPontJov", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            MyMasterControl.getNewButton().Click += OnNew;

            // The hooks are assigned, not added, so each replaces any earlier delegate. They are
            // set again on every request because each request gets a new page instance.
            MyMasterControl.BeforeUpdate = new WinIKSZ_Szoc.UserControls.MasterControl.PlusEventCon(BeforeUpdate);
            MyMasterControl.BeforePost = new WinIKSZ_Szoc.UserControls.MasterControl.PlusEventCon(BeforePost);

            MyMasterControl.getEditButton().Click += On_Update;
            MyMasterControl.getPostButton().Click += On_Post;

            //Textboxok szélességének beállítása
            Control_Functions.setPanelAdatokWidth(PanelAdatok);

        }

        private void On_Post(object sender, ImageClickEventArgs e) { 
        
            if (IsException)
            {
                MyMasterPage.SetExceptionLabel(new Exception(), IsExMessage);
            }
        }
        
        private void On_Update(object sender, ImageClickEventArgs e)
        {
            if (IsException)
            {
                MyMasterPage.SetExceptionLabel(new Exception(), IsExMessage);
            }
        }


        /// <summary>
        /// These are instance fields, so they start false and empty on each request. They only
        /// carry a failure from a Before hook to the click handlers of the same postback.
        /// </summary>
        private bool IsException = false;
        private string IsExMessage = "";


        private void BeforeUpdate(SqlConnection con)
        {
            // Example: MinimumFo 5 and MaximumFo 3 is rejected. Convert.ToInt32 throws
            // FormatException on an empty or non-numeric box, before IsException is set.
            if (Convert.ToInt32(InputTextMinimumFo.Text) > Convert.ToInt32(InputTextMaximumFo.Text) || Convert.ToInt32(InputTextMinimumJov.Text) > Convert.ToInt32(InputTextMaximumJov.Text))
            {
                IsException = true;

                Exception ex = new Exception("A minimum mező értéke nem lehet nagyobb a maximum mező értékénél");

                IsExMessage = ex.Message;
                throw ex;
            }

            // Closed ranges [a,b] and [c,d] overlap when a <= d and b >= c. For example, a stored
            // Fo range of 1–3 and a new Fo range of 3–5 overlap, since 1 <= 5 and 3 >= 3. A row
            // clashes only if both its Fo and Jov ranges overlap, it has the same GroupID, and it
            // is not the selected row itself.
            string ElemErvValid = $"SELECT B.ID FROM BerLakPontJov B \r\n" +
                                  $"                    WHERE (B.MinimumFo <= {InputTextMaximumFo.Text} AND B.MaximumFo >= {InputTextMinimumFo.Text})\r\n" +
                                  $"                    AND B.GroupID = '{InputDropDownGroupID.Value}' AND B.ID <> {MyMasterControl.getSelectedID()}\r\n" +
                                  $"                    AND (B.MinimumJov <= {InputTextMaximumJov.Text} AND B.MaximumJov >= {InputTextMinimumJov.Text})";

            DataTable BerErvValid = DBFuncs.getValueFromSqlCon<DataTable>(con, ElemErvValid);

            // Any non-null table result is taken to mean an overlapping row exists.
            if (BerErvValid != null)
            {
                IsException = true;
                Exception ex = new Exception("Ilyen intervallum már létezik");

                IsExMessage = ex.Message;
                throw ex;
            }
            
        }

        private void BeforePost(SqlConnection con)
        {

            if (Convert.ToInt32(InputTextMinimumFo.Text) > Convert.ToInt32(InputTextMaximumFo.Text) || Convert.ToInt32(InputTextMinimumJov.Text) > Convert.ToInt32(InputTextMaximumJov.Text))
            {
                IsException = true;

                Exception ex = new Exception("A minimum mező értéke nem lehet nagyobb a maximum mező értékénél");

                IsExMessage = ex.Message;
                throw ex;
            }


            // This is the same overlap test as BeforeUpdate, but it returns a count and does not
            // exclude the selected ID.
            String ElemErvValid = $@"SELECT COUNT(*) FROM BerLakPontJov B
                WHERE(B.MinimumFo <= {InputTextMaximumFo.Text} AND B.MaximumFo >= {InputTextMinimumFo.Text})
                AND B.GroupID = '{InputDropDownGroupID.Value}' AND
                (B.MinimumJov <= {InputTextMaximumJov.Text} AND B.MaximumJov >= {InputTextMinimumJov.Text})";

            // The count is read as an int, and any value above zero rejects the record.
            int BerErvValid = DBFuncs.getValueFromSqlCon<int>(con, ElemErvValid, null, "COLUMN1", false);

            if (BerErvValid>0)
            {
                IsException = true;
                Exception ex = new Exception("Ilyen intervallum már létezik");

                IsExMessage = ex.Message;

                // Unlike the other rejections, this one also shows the message on the exception
                // label at once, before throwing.
                MyMasterPage.SetExceptionLabel(new Exception(), IsExMessage);
                throw ex;
            }

        }
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            GraphicalCheckBoxActiv.Checked = true;
        }

        /// <summary>
        /// Loads every BerLakJogcimGroup row, ordered by ID, with no Aktiv filter.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable syncJogCsoport = DBFuncs.getValueFromSqlCon<DataTable>(con,
                "SELECT MEGNEVEZES,ID FROM BerLakJogcimGroup ORDER BY ID");

            InputDropDownGroupID.loadFromDataTable(syncJogCsoport, true, "");
        }

        private void dataSourceCharge()
        {

        }


    }
}
