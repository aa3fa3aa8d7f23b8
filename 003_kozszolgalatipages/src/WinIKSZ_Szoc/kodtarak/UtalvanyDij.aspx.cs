/*
 * Maintains a table of brackets in PugyUtalvanyDij with lower and upper bounds (AlsoHatar,
 * FelsoHatar) and refuses changes that would overlap an existing bracket. Page_Load binds the grid
 * through the master page and replaces the master control's post and edit handlers with onPost and
 * onEdit. Both handlers call TartEll, which runs the overlap query in vanIlyenHatar and shows a
 * message on overlap. Only when there is no overlap does the master control's Post or Edit run.
 */
using Fuggvenyek;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class UtalvanyDij : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.InitLeszarmazottDataSzukito
                (SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyUtalvanyDij",
                "T.UtalvanyDijID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onEdit);
        }

        protected void onPost(object sender, EventArgs e)
        {
            // This check passes update false, so no existing row is excluded from the overlap
            // query.
            if (!TartEll(false)) return;

            MyMasterControl.Post(true, false);
        }

        protected void onEdit(object sender, EventArgs e)
        {
            // This check passes update true, so the selected row is left out of the comparison.
            if (!TartEll(true)) return;

            MyMasterControl.Edit();
        }

        private bool TartEll(bool update)
        {
            // vanIlyenHatar returns true on overlap, so TartEll returns the opposite and callers
            // go on only when the range is free.
            bool tartEll = vanIlyenHatar(InputTextAlsoHatar.Text, InputTextFelsoHatar.Text, update);

            if (tartEll)
            {
                MyMasterPage.setLBLMessage("Már van olyan értéktartomány, amely ezt a tartományt, vagy ennek a tartománynak egy részét tartalmazza", false);
            }

            return !tartEll;
        }

        /// <summary>
        /// Returns true when an existing bracket contains either bound of the new one, or starts
        /// inside the new one, with both ends inclusive. For example, an existing 100–200 matches
        /// a new 150–300 because 150 falls inside it, and an existing 120–180 matches a new
        /// 100–200 because it starts inside it.
        /// </summary>
        private bool vanIlyenHatar(string also, string felso, bool update)
        {
            bool ret = false;

            string szures;

            // When updating, the selected row is excluded through @id so a bracket is not reported
            // as overlapping itself.
            if (update)
                szures = " AND (UtalvanyDijID!=@id)";
            else
                szures = "";
                
            SqlParameter[] _params = new SqlParameter[]
            {
                new SqlParameter("@also", SqlDbType.Int, -1),
                new SqlParameter("@felso", SqlDbType.Int, -1)
            };

            // int.Parse throws on empty or non-numeric text, and it sits outside the try below, so
            // such input leaves the method as an exception.
            _params[0].Value = int.Parse(also);
            _params[1].Value = int.Parse(felso);

            if (update)
            {
                // Array.Resize keeps the two bound parameters and adds a slot for @id, which only
                // the update filter references.
                Array.Resize(ref _params, 3);
                _params[2] = new SqlParameter("@id", Convert.ToString(MyMasterPage.getMasterControl().getSelectedID()));
            }


            string strSql = "SELECT 1 " +
                            "FROM PugyUtalvanyDij " +
                            "WHERE " +
                                "((@also BETWEEN AlsoHatar AND FelsoHatar) " +
                                 "OR (@felso BETWEEN AlsoHatar AND FelsoHatar) " +
                                 "OR (AlsoHatar BETWEEN @also AND @felso))" + szures;

            try
            {
                // The query selects the constant 1, so any returned row means at least one
                // overlapping bracket exists.
                DataTable dt = DBFuncs.getValueFromSql<DataTable>(strSql, _params, null);
                if (dt != null && dt.Rows.Count > 0) ret = true;
            }
            catch (Exception ex)
            {
                // If the query fails, administrators see the exception. Everyone else gets true,
                // which blocks the save and shows the overlap message.
                if (MyMasterPage.IsAdmin)
                    throw ex;

                ret = true;
            }

            return ret;
        }
    }
}
