/*
 * Master and detail page for yearly allocations: the master grid holds amounts per care form in
 * "EllEloiranyzat", and the detail grid splits one allocation into amounts per ground in
 * "EllEloiranyzatTetel". The first load reads the default currency, the care-form list and every
 * active ground through one connection, and keeps the grounds in the page-local store so later
 * requests can filter them by the selected master row's care form. Two checks keep totals
 * consistent: a master amount may not fall below its items' sum, and the items may not exceed the
 * master amount. FinResz is kept at 100 minus OnResz.
 */
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class EvesKeret : System.Web.UI.Page
    {
        /// <summary>
        /// Nested master page; its own Master is used as a WebIKSZ for the database type and the
        /// module ID.
        /// </summary>
        MasterAndDetail MyMasterPage;
        MasterControl MyMasterControl;
        /// <summary>
        /// Controller of the detail grid; MyMasterControl serves the master grid.
        /// </summary>
        MasterControl MyDetailControl;
        /// <summary>
        /// Active grounds with name, ID and care-form ID in columns 0, 1 and 2. Only
        /// dataSourceCharge fills it, on the first load; on postbacks it stays null until
        /// DataSourceChargeMasterRowSelect reads it back from the page-local store.
        /// </summary>
        DataTable Jogcimek = null;

        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewEllatas;
        protected SqlDataSource dsEloiranyzat;
        protected Panel Panel3;
        protected AjaxControlToolkit.TabContainer TabContainerMaster;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelEllatasAdatok;
        protected ImageButton ImageButtonReturnMaster;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected InputText InputTextEv;
        protected InputDropDown InputDropDownEllFormaID;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected InputText InputTextOsszeg;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOnResz;
        protected InputText InputTextOnResz;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFinResz;
        protected InputText InputTextFinResz;
        protected TextBoxDB TextBoxDBPenznemID;
        protected TextBoxDB TextBoxDBModulID;
        protected TextBoxDB TextBoxDBRogzitoIDMaster;
        protected SzukitoControl SzukitoControlDetail;
        protected GridView GridViewJogcim;
        protected SqlDataSource dsEllTetel;
        protected Panel Panel2;
        protected AjaxControlToolkit.TabContainer TabContainerDetail;
        protected AjaxControlToolkit.TabPanel TabPanelJogcim;
        protected Panel PanelAdatokJogcim;
        protected InputDropDown InputDropDownJogcimID;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszegDetail;
        protected InputText InputTextOsszegDetail;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOnReszDetail;
        protected InputText InputTextOnReszDetail;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFinReszDetail;
        protected InputText InputTextFinReszDetail;
        protected TextBoxDB TextBoxDBPenznemIDDetail;
        protected TextBoxDB TextBoxDBEloiranyzatID;
        protected TextBoxDB TextBoxDBRogzitoID;
        protected Popup PopupJogcim;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)this.Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            if (!IsPostBack)
            {
                // The connection is opened only on the first load and is disposed at the end of
                // the block.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    dataSourceCharge(con);
                }
            }

            // On every request, the database type goes to both grids' sources, while the module ID
            // goes only to the master source.
            string adatbazistipus = (MyMasterPage.Master as WebIKSZ).getDBTipus().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazistipus;
            SzukitoControlDetail.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazistipus;
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue =
                (MyMasterPage.Master as WebIKSZ).getModulID().ToString();

            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainerMaster, PanelEllatasAdatok, "EllEloiranyzat", "EloiranyzatID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturnMaster);
            // Besides the detail controls, this passes the EloiranyzatID box and the
            // "J.EloiranyzatID" column, with null in the last argument.
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail,
                TabContainerDetail, PanelAdatokJogcim, "EllEloiranyzatTetel", "TetelID", SzukitoControlDetail.DsMaster, IsPostBack, TextBoxDBEloiranyzatID, "J.EloiranyzatID", null);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(Panel3, null, TabContainerMaster);

                // Jogcimek was filled by dataSourceCharge above. Storing it under "EllJogcim" and
                // the module ID lets later requests use it without running the query again.
                if (Jogcimek != null)
                {
                    ServerVariables.Store.storeLocalParams<DataTable>(this.Page, "EllJogcim", WebIKSZ.getModulIDStat().ToString(), Jogcimek);
                }
            }

            // ASP.NET does not keep event wiring between requests, so these handlers are attached
            // again on every load.
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            MyMasterControl.getGridView().RowEditing += new GridViewEditEventHandler(OnRowEditMaster);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNewMaster);
            // disableEditHandler is called before OnEditMaster is attached, and OnEditMaster calls
            // Edit itself once its own check passes.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEditMaster);

            MyDetailControl.getGridView().SelectedIndexChanged += new EventHandler(SelectedIndexChangedDetail);
            MyDetailControl.getNewButton().Click += new ImageClickEventHandler(OnNewDetail);
            MyDetailControl.getEditButton().Click += new ImageClickEventHandler(OnEditDetail);

            // The same check runs before a detail item is inserted and before one is updated.
            MyDetailControl.BeforePost = new MasterControl.PlusEventCon(BeforePost);
            MyDetailControl.BeforeUpdate = new MasterControl.PlusEventCon(BeforePost);
        }

        /// <summary>
        /// When a master row is selected, recomputes InputTextFinResz from that row's
        /// InputTextOnResz.
        /// </summary>
        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            OnReszChange(InputTextOnResz, e);
        }

        /// <summary>
        /// Minden új felvitelhez értéket kell rendelni!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewMaster(object sender, EventArgs e)
        {
            // OnResz 100 gives FinResz 0 through OnReszChange. Module and currency come from the
            // master page and from the store, where dataSourceCharge put the currency if it was
            // missing.
            InputTextOnResz.Text = "100";
            OnReszChange(InputTextOnResz, e);
            TextBoxDBModulID.Text = MyMasterPage.getMyMasterPage().getModulID().ToString();
            TextBoxDBPenznemID.Text = ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getMyMasterPage().getModulID().ToString());
        }

        private void OnRowEditMaster(object sender, EventArgs e)
        {
            // Editing a master row refills the detail ground list for that row's care form.
            DataSourceChargeMasterRowSelect();
        }

        private void OnEditMaster(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    // If the entered amount is below the saved items' total, MasterVisibleFalse is
                    // called and Edit is skipped.
                    if (!detailNagyobb(con))
                    {
                        MyMasterPage.MasterVisibleFalse();
                        return;
                    }
                    MyMasterControl.Edit(con, true, null, false, new Panel[] { PanelEllatasAdatok }, false);
                }
                // Reached only after Edit has run; the early return above skips it.
                MyMasterPage.setVisibilities(MasterAndDetail.STATE_BROWSE);
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error in the amount, is shown on the master
                // page's exception label.
                MyMasterPage.getMyMasterPage().SetExceptionLabel(ex, null);
            }
        }

        /// <summary>
        /// Detail counterpart of SelectedIndexChanged.
        /// </summary>
        protected void SelectedIndexChangedDetail(object sender, EventArgs e)
        {
            OnReszChange(InputTextOnReszDetail, e);
        }

        /// <summary>
        /// Minden új felvitelhez értéket kell rendelni!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnNewDetail(object sender, EventArgs e)
        {
            // The current user is set as the recorder both here and in OnEditDetail, so new and
            // edited items both carry the last editor.
            TextBoxDBRogzitoID.Text = MyMasterPage.getMyMasterPage().getUser();
            InputTextOnReszDetail.Text = "100";
            OnReszChange(InputTextOnReszDetail, e);
            TextBoxDBPenznemIDDetail.Text = ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getMyMasterPage().getModulID().ToString());
        }

        protected void OnEditDetail(object sender, EventArgs e)
        {
            TextBoxDBRogzitoID.Text = MyMasterPage.getMyMasterPage().getUser();
        }

        /// <summary>
        /// Throws when the frame amount in the selected master grid row, minus every other item in the
        /// detail grid and minus the amount being saved, goes below zero. The row whose ground
        /// matches the selected ground is skipped so that an edited item is not counted twice.
        /// Example: frame 1000, other items 300 and 500, new 250 gives -50 and is rejected. The
        /// grid texts must parse as whole numbers once the no-break space and " Ft" are removed, or
        /// Convert throws.
        /// </summary>
        protected void BeforePost(SqlConnection con)
        {
            int i = Convert.ToInt32(SzukitoControlMaster.Grid.SelectedRow.Cells[4].Text.Replace("&#160;", "").Replace(" Ft", ""));
            foreach (GridViewRow gr in MyDetailControl.getGridView().Rows)
            {
                string ertek = gr.Cells[2].Text.Replace("&#160;", "").Replace(" Ft", "");
                if (gr.Cells[1].Text != InputDropDownJogcimID.Text)
                {
                    i -= Convert.ToInt32(ertek);
                }
            }
            i -= Convert.ToInt32(InputTextOsszegDetail.Text);
            if (i < 0)
            {
                throw new Exception();
            }
        }

        /// <param name="sender">InputText</param>
        /// <param name="e"></param>
        protected void OnReszChange(object sender, EventArgs e)
        {
            // Only the two OnResz inputs are handled; any other InputText leaves everything
            // unchanged. Example: 35 gives 65. Double.Parse throws on empty or non-numeric text.
            InputText input_text = (InputText)sender;
            if (input_text.ID.Equals(InputTextOnResz.ID))
            {
                InputTextFinResz.Text = (100.0 - Double.Parse(InputTextOnResz.Text)).ToString();
            }
            else if (input_text.ID.Equals(InputTextOnReszDetail.ID))
            {
                InputTextFinReszDetail.Text = (100.0 - Double.Parse(InputTextOnReszDetail.Text)).ToString();
            }
        }

        private string detailSummValueFromMaster(SqlConnection con)
        {
            // ISNULL makes the sum 0 when the allocation has no items, and an aggregate without
            // GROUP BY always returns exactly one row, so Rows[0] exists. The key is the selected
            // master row's value, so a master row must be selected.
            string summQuery = string.Format("select ISNULL(SUM(Osszeg),0) AS SUM_OSSZEG from EllEloiranyzatTetel where EloiranyzatID={0}",
                SzukitoControlMaster.Grid.SelectedValue.ToString());
            DataTable dt_summ = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, summQuery);

            DataRow dr_eve = dt_summ.Rows[0];
            string summ = dr_eve["SUM_OSSZEG"].ToString();

            return summ;
        }

        private bool detailNagyobb(SqlConnection con)
        {
            string hibaMsg;

            string summ = this.detailSummValueFromMaster(con);
            // Example: items totalling 1200 with an amount of 1000 fail; equal totals pass.
            if (Double.Parse(InputTextOsszeg.Text) < Double.Parse(summ))
            {
                hibaMsg = "Figyelem! Az Ellátás összege(" + InputTextOsszeg.Text + ")"
                    + " nem haladhatja meg a hozzá tartozó Jogcímek együttes összegét " + summ;
                // The warning shows both the entered amount and the items' total.
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, hibaMsg, "350");

                return false;
            }

            return true;
        }

        private void dataSourceCharge(SqlConnection con)
        {
            // The default currency is queried only when the store has none for this module.
            string query = "SELECT TOP 1 penznemid FROM penznem WHERE [default]=1";
            string r = ServerVariables.Store.getPenznem<string>(this.Page, null, WebIKSZ.getModulIDStat().ToString());
            if (string.IsNullOrEmpty(r))
            {
                int v_default = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, query, null, "penznemid");
                ServerVariables.Store.storePenznem<string>(this.Page, null, WebIKSZ.getModulIDStat().ToString(), v_default.ToString());
            }

            // A module ID of 15 matches every care form whatever its module. DBTipus accepts the
            // current type and type 2.
            query = string.Format(@"SELECT F.EllFormaTeljesNev,F.EllFormaID FROM EllForma F 
                        WHERE F.Aktiv = 1 AND (F.ModulID={0} OR {0}=15) AND DBTipus IN ({1},2)
                        ORDER BY F.EllFormaTeljesNev", WebIKSZ.getModulIDStat(), WebIKSZ.getDBTipusStatic());
            DataTable Ellformak = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, query);
            InputDropDownEllFormaID.loadFromDataTable(Ellformak, true, "");

            // Grounds are not filtered by module or care form here;
            // DataSourceChargeMasterRowSelect filters them by care form later.
            query = string.Format(@"SELECT JogcimTeljesNev,JogcimID,EllFormaID FROM EllJogcim F 
                        WHERE F.Aktiv = 1 AND DBTipus = {0}
                        ORDER BY F.JogcimTeljesNev", WebIKSZ.getDBTipusStatic());
            Jogcimek = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, query);
        }

        private void DataSourceChargeMasterRowSelect()
        {
            // The detail New button is shown first and hidden again below if the care form has no
            // ground.
            MyDetailControl.getNewButton().Visible = true;
            MyDetailControl.getLblMaster_NewButton().Visible = true;

            // Clearing first keeps the grounds of a previously edited row out of the list.
            InputDropDownJogcimID.Items.Clear();

            string ekey = this.MyMasterControl.SelectFieldFromTable("EllFormaID");

            // Read back from the store, since the field is null on postbacks. Column 2 is compared
            // as text with the care-form ID; column 0 gives the shown name and column 1 the value.
            Jogcimek = ServerVariables.Store.getLocalParamsWithPars<DataTable>(this.Page, "EllJogcim", WebIKSZ.getModulIDStat().ToString());
            foreach (DataRow dr in Jogcimek.Rows)
            {
                if (dr[2].ToString() == ekey)
                {
                    InputDropDownJogcimID.Items.Add(new ListItem(dr[0].ToString(), dr[1].ToString()));
                }
            }

            try
            {
                // The throw is caught right below. It turns an empty ground list into a hidden New
                // button and its message on the exception label.
                if (InputDropDownJogcimID.Items.Count == 0)
                {
                    throw new Exception("Nincs elérhető jogcím");
                }
            }
            catch (Exception ex)
            {
                MyDetailControl.getNewButton().Visible = false;
                MyDetailControl.getLblMaster_NewButton().Visible = false;
                MyMasterPage.getMyMasterPage().SetExceptionLabel(ex, ex.Message);
            }
        }
    }
}
