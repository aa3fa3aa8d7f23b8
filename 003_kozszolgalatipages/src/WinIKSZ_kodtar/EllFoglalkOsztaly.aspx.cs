/*
 * Maintains EllFoglalkOsztaly rows (NEV, JarasID, Cim) in szoftverhaz0, with a DDLSelectJaras
 * dropdown that filters the grid. ViewState["SzervezetID"] holds the current filter. It is set on
 * the first load from the MYID request parameter, changed by OnJarasSelect, and copied into the
 * grid data source's MYID select parameter on every load. The page turns off the master control's
 * edit, post, select and delete handlers and replaces them with its own parameterised SQL. Each
 * handler calls the master control's Edit, Post or Delete only after its SQL succeeds. After an
 * SqlException the handler shows the message and leaves the UI state unchanged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Security.Cryptography.X509Certificates;
using System.Reflection.Emit;
using System.Web.Security;
using kozszolgalati.pages.UserControls;
using System.ComponentModel;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class EllFoglalkOsztaly : System.Web.UI.Page
    {
        /// <summary>
        /// Resolved in Page_Load and used by every handler.
        /// </summary>
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        [Obsolete("Ét ugyanolyan select minek fut le???")]
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                // Sizing runs only on the first request.
                MyMasterPage.SetControlMax(PanelAdatok, null, TabContainer2);

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(conn.State == ConnectionState.Open)) conn.Open();
                    // Both dropdowns are filled from the same query, ordered by name.
                    // InputDropDownJarasID is the record's own field; DDLSelectJaras is the grid
                    // filter, whose first item is then relabelled as "all" with an empty value.
                    InputDropDownJarasID.loadFromSql(conn, "select ID,NEV from szoftverhaz0..AdmJarasok order by 2");
                    DDLSelectJaras.loadFromSql(conn, "select ID,NEV from szoftverhaz0..AdmJarasok order by 2");

                }
                ((ListControl)DDLSelectJaras.GetControl).Items[0].Text = "Összes járás";
                ((ListControl)DDLSelectJaras.GetControl).Items[0].Value = string.Empty;
                // A MYID of "0" starts the filter at "0"; any other value uses the master page's
                // SzervezetID. The MYID parameter must be present.
                ViewState["SzervezetID"] = Request.Params["MYID"].ToString().Equals(0.ToString()) ? 0.ToString() : MyMasterPage.getSzervezetID().ToString();
            }

            // Copied from ViewState on every request, so the filter chosen on an earlier request
            // still applies to this request's grid query.
            SzukitoControlMaster.DsMaster.SelectParameters["MYID"].DefaultValue = ViewState["SzervezetID"].ToString();

            // Binds the grid and data panel to table "EllFoglalkOsztaly" with key column "ID".
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFoglalkOsztaly", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Each disable call comes before the matching handler is attached, so the page's own
            // handler does the work for that button or event.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnEdit;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += OnPost;

            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += OnDelete;

            // OnNew is attached without a disable call and only pre-fills a field.
            MyMasterControl.getNewButton().Click += OnNew;

            ((ListControl)DDLSelectJaras.GetControl).SelectedIndexChanged += OnJarasSelect;

        }

        /// <summary>
        /// Copies the filter's district into the new record only when a specific district is
        /// chosen; the empty "all" entry leaves the field alone.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            if (!DDLSelectJaras.Value.Equals(string.Empty))
            {
                InputDropDownJarasID.Value = DDLSelectJaras.Value;
            }

        }

        /// <summary>
        /// An empty selection maps to "0"; any other value, for example "7", is stored and passed
        /// through as-is. This change event runs after Page_Load, so it overwrites the parameter
        /// value that Page_Load set from the old ViewState.
        /// </summary>
        private void OnJarasSelect(object sender, EventArgs e)
        {
            ViewState["SzervezetID"] = DDLSelectJaras.Value.Equals(string.Empty) ? 0.ToString() : DDLSelectJaras.Value;
            SzukitoControlMaster.DsMaster.SelectParameters["MYID"].DefaultValue = ViewState["SzervezetID"].ToString();
        }
        private void OnDelete(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Only SqlException is caught; on failure the message is shown and the master
                // control's Delete is skipped.
                Fuggvenyek.DBFuncs.execSql(@"delete szoftverhaz0..EllFoglalkOsztaly where ID = @ID",
                    new SqlParameter[] { new SqlParameter("@ID", MyMasterControl.getSelectedID()) });
            }
            catch (SqlException x)
            {
                MyMasterPage.setLBLMessage(x.Message);
                return;
            }
            MyMasterControl.Delete();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            MyMasterControl.SelectedIndexDoNtLoad();
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                using (SqlCommand cmd = new SqlCommand(@"select NEV
                ,JarasID                
                ,Cim
                from szoftverhaz0..EllFoglalkOsztaly where ID = @ID", conn))
                {
                    // The selected ID is passed to the query as a string parameter.
                    cmd.Parameters.Add(new SqlParameter("@ID", MyMasterControl.getSelectedID().ToString()));
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
                DataRowCollection drc = dt.Rows;

                // Only the first row is used. If no row comes back, the inputs keep their previous
                // values.
                foreach (DataRow dr in drc)
                {
                    InputTextNEV.Text = dr["NEV"].ToString();
                    InputDropDownJarasID.Value = dr["JarasID"].ToString();
                    InputTextCim.Text = dr["Cim"].ToString();
                    break;
                }
            }
            catch (SqlException x)
            {
                MyMasterPage.setLBLMessage(x.Message);
            }
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            // ID is not in the column list. The three values come from parameters, not from string
            // concatenation.
            const string sqlInsert = @"
                insert into szoftverhaz0..EllFoglalkOsztaly (
                NEV
                ,JarasID
                ,Cim
                )
                select
                @NEV
                ,@JarasID
                ,@Cim
                ";
            SqlParameter[] sp = new SqlParameter[3];
            sp[0] = new SqlParameter("@NEV", InputTextNEV.Text);
            // The district value is passed exactly as the dropdown returns it.
            sp[1] = new SqlParameter("@JarasID", InputDropDownJarasID.Value);
            sp[2] = new SqlParameter("@Cim", InputTextCim.Text);


            try
            {
                Fuggvenyek.DBFuncs.execSql(sqlInsert, sp);
            }
            catch (SqlException x)
            {
                MyMasterPage.setLBLMessage(x.Message);
                return;
            }
            // Post(false) runs only when the insert did not throw an SqlException.
            MyMasterControl.Post(false);
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            string sqlEdit = @"
            update szoftverhaz0..EllFoglalkOsztaly 
            set NEV = @NEV
            ,JarasID = @JarasID
            ,Cim = @Cim
            where ID = @ID
            ";
            SqlParameter[] sp = new SqlParameter[4];
            sp[0] = new SqlParameter("@NEV", InputTextNEV.Text);
            sp[1] = new SqlParameter("@JarasID", InputDropDownJarasID.Value);
            sp[2] = new SqlParameter("@Cim", InputTextCim.Text);
            // The update targets the row currently selected in the master control.
            sp[3] = new SqlParameter("@ID", MyMasterControl.getSelectedID());

            try
            {
                Fuggvenyek.DBFuncs.execSql(sqlEdit, sp);
            }
            catch (SqlException x)
            {
                MyMasterPage.setLBLMessage(x.Message);
                return;
            }
            // Edit mode ends only after the update has succeeded.
            MyMasterControl.Edit(false);
        }

    }
}
