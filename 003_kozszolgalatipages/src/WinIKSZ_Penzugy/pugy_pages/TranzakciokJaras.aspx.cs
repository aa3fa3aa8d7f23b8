/*
 * Shows payment transactions gathered from several registered databases in a master grid, with
 * their split rows in a detail grid. It lets the user reverse payments, delete transactions and
 * export one transaction to a spreadsheet. On every postback Page_Load rebuilds the master query
 * as a UNION with one branch per database, stores it in session and wires this page's own grid and
 * button handlers in place of the master page's defaults. Each row carries a composite ID: the
 * first four digits are the database Id plus 1000 and the rest is the TranzakcioID, which the
 * handlers split again to find the owning database in dsDatabases. Selection handlers copy the
 * database name into text boxes; the delete handlers read those names and check them against the
 * registered list before building database-qualified SQL. callExcel takes a query from getsql and
 * matching headers from getExcelParams, repeats the query per database with newSelect2 and writes
 * the file.
 */
using Fuggvenyek;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ExcelFunctions;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class TranzakciokJaras : System.Web.UI.Page
    {
        /// <summary>
        /// On the first request only, presets the month picker to the current year and month, so
        /// the first filtered query covers the current month; on postbacks the control keeps the
        /// user's choice.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.DateYearAndMonthControlFelt.DefaultYear = DateTime.Now.Year;
                this.DateYearAndMonthControlFelt.DefaultMonth = DateTime.Now.Month;
            }
        }

        /// <summary>
        /// Registered-database table, read here for its Id, DatabaseName and Connection columns. It
        /// is loaded from session only on postbacks, so it is still null on the first request, and
        /// every handler that indexes it relies on running in a postback.
        /// </summary>
        private DataTable dsDatabases = null;

        /// <summary>
        /// Master page and its master and detail grid controls. They are looked up again at the
        /// start of every Page_Load because page fields do not survive between requests.
        /// </summary>
        private MasterAndDetail MyMasterPage;
        private MasterControl MyMasterControl;
        private MasterControl MyDetailControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)this.Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            // Used further down to show the extra export panels only for certain locations.
            String Location_name = Reg.getCurrentReg(this.Page).getLocation_name();
            // Id of the control that raised the postback. It is compared further down against the
            // find buttons and the detail grid to decide whether the detail source must be
            // rebuilt.
            object o = Control_Functions.GetPostBackControlId(this.Page);
            #region Init Kodtarak
            if (!IsPostBack)
            {
                // First request only: lays out the filter panel and preselects the third entry of
                // the output-type list, whose value callExcel maps to a file type.
                MyMasterPage.SetControlMax(this.PanelPlusSzukito, null, this.TabContainerMaster);
                this.DropDownListAllTip.SelectedIndex = 2;
            }

            // Starts from the master filter control's own data source; on postbacks it is replaced
            // by the cross-database union built below.
            SqlDataSource dsSz = SzukitoControlMaster.DsMaster;
            // When the non-forced status lookup returns null, the result of the forced lookup is
            // used; otherwise dbstat is null. A non-null dbstat is handed to the database selector
            // and disables it.
            string dbstat = (WinIKSZ.getJarasDatabaseStat(this.Page, false) == null ? WinIKSZ.getJarasDatabaseStat(this.Page, true) : null);
            Databases.myInit(JarasEgyszUtalas.SESSION_REGISTRATION_DATA, false, dbstat);
            Databases.setEnabled(dbstat == null);

            
            object o2;
            if (!IsPostBack)
            {
                // No declarative binding on the first request; the grid gets rows only after a
                // postback has built the union query.
                SzukitoControlMaster.Grid.DataSourceID = "";
            }
            else
            {
                // The field starts out null on every request, so the registered-database table is
                // taken from session on each postback; a missing session entry leaves it null.
                if (dsDatabases == null)
                {
                    dsDatabases = (Session[JarasEgyszUtalas.SESSION_REGISTRATION_DATA] == null) ? null : (DataTable)Session[JarasEgyszUtalas.SESSION_REGISTRATION_DATA];
                }


                // First day of the selected month as text, bound below as the Datum parameter that
                // the master query expects.
                string fakeDate = new DateTime(DateYearAndMonthControlFelt.Year, DateYearAndMonthControlFelt.Month, 1).ToString().ToDateFormat(true, false);


                // order is false because the union is wrapped in a derived table on the next step
                // and sorted outside it. fullname adds the dbname column to each database's
                // branch.
                dsSz = newSelect(dsSz, false, true);

                // Example: two database branches become SELECT * FROM (branch1 UNION branch2) kk
                // ORDER BY RogzitesDatuma DESC, so the newest transactions come first across all
                // databases.
                dsSz.SelectCommand = String.Format(@"SELECT * FROM ({0}) kk ORDER BY RogzitesDatuma DESC", dsSz.SelectCommand);
                dsSz.SelectParameters.Add(new Parameter("Datum", DbType.String, fakeDate));
                // newSelect returns a fresh SqlDataSource, so the update command is copied over
                // from the original source.
                dsSz.UpdateCommand = SzukitoControlMaster.DsMaster.UpdateCommand;


                // Stored under a key built from the table name, the filter control's ID and
                // whether the page is modal; code that reads it must use the same three inputs.
                Session[SzukitoControl.getSESSION_SzukitoGridDataSource("PugyTranzakcio", SzukitoControlMaster.ID, PageAndBrowserFunctions.PageisModal(this.Page))] = dsSz;

            }
            bool vmasterbe, vmasterujsor;
            // The chained assignment sets all four to false, so the master toolbar never offers
            // new or edit here, only delete, which removes a transaction.
            this.MyMasterControl.ButtonNewVisible =  vmasterujsor =  this.MyMasterControl.ButtonEditVisible = vmasterbe = false;
            this.MyMasterControl.getDeleteButton().ToolTip = "Tranzakció törlése";

            bool vdetailbe, vdetailujsor;
            // Same for the detail toolbar. Its delete button reverses a payment rather than
            // deleting a row outright (see OnDeleteDetail).
            this.MyDetailControl.ButtonNewVisible = vdetailujsor = this.MyDetailControl.ButtonEditVisible = vdetailbe = false;
            this.MyDetailControl.getDeleteButton().ToolTip = "Kifizetés visszavonása";


            // The master grid is bound to the cross-database union keyed by TranzakcioID. The
            // detail grid keeps its own source and is linked through TextBoxDBTranzakcioID and the
            // B.TranzakcioID field.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(this.SzukitoControlMaster.Grid, this.SzukitoControlMaster, this.TabContainerMaster, PanelTranzakciok, "PugyTranzakcio", "TranzakcioID", dsSz, IsPostBack, null);

            MyMasterPage.InitLeszarmazottDetailDataSzukito(this.SzukitoControlDetail.Grid, this.SzukitoControlDetail, this.TabContainerDetail, PanelAdatokTag, "PugyBontasView", "PugyBontasID"
                , SzukitoControlDetail.DsMaster, IsPostBack, TextBoxDBTranzakcioID, "B.TranzakcioID", null);



            o2 = Control_Functions.GetPostBackControlId(this.Page);
            // After the filter or filter-cancel button, the grid is bound directly to the rows of
            // the freshly built union instead of through DataSourceID.
            if (o2 != null && ((new string[] { "ButtonSzukitCancel", "ButtonSzukit" }).Contains<string>(o2.ToString())))
            {
                SzukitoControlMaster.Grid.DataSourceID = "";
                this.SzukitoControlMaster.Grid.DataSource = dsSz.Select(new DataSourceSelectArguments());
                this.SzukitoControlMaster.Grid.DataBind();
            }



            this.MyDetailControl.setValidationGroup("InsDetailData");
            #endregion

            #region Eseménykezelők
            // Each default master-page handler is switched off and replaced by this page's own.
            // Event subscriptions do not persist across requests, so they are added again in every
            // Page_Load, which runs before the postback events fire.
            MyMasterControl.disableDeleteHandler();
            this.MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(OnDeleteMaster);

            MyMasterControl.disableSelectHandler();
            this.SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChangedMasterGrid);

            MyMasterControl.disableRowEditHandler();
            MyMasterPage.disableRowEditHandler();
            SzukitoControlMaster.Grid.RowEditing += new GridViewEditEventHandler(GridViewTranzakciok_RowEditing);


            MyDetailControl.disableDeleteHandler();
            // Two handlers on the same button run in the order they were added: first the payment
            // reversal, then the cancel logic that refreshes the detail grid for the transaction
            // that is still selected.
            this.MyDetailControl.getDeleteButton().Click += new ImageClickEventHandler(OnDeleteDetail);
            this.MyDetailControl.getDeleteButton().Click += new ImageClickEventHandler(TranzakciokJarasCancel_Click);

            MyDetailControl.disableSelectHandler();
            MyMasterPage.disableRowSelectHandler();
            SzukitoControlDetail.Grid.SelectedIndexChanged += new EventHandler(GridViewTetel_SelectedIndexChanged);


            MyMasterPage.disableCancelHandler();
            // The back button reuses the same refresh as cancel.
            this.MyDetailControl.getBackButton().Click += new ImageClickEventHandler(TranzakciokJarasCancel_Click);


            // Each export button calls callExcel with its own EllFormaID list. The plain button
            // passes none, which selects the KTK column layout and no form filter.
            ImageButton_ExcelExport.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Click);
            ImageButton_ExcelExport_Ap.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Ap_Click);
            this.ImageButton_ExcelExport_Gyod.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Gyod_Click);
            this.ImageButton_ExcelExport_Id.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Id_Click);
            this.ImageButton_ExcelExport_Gy.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Gy_Click);
            this.ImageButton_ExcelExport_Oth.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Ot_Click);
            this.ImageButton_ExcelExport_Fht.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Fht_Click);
            #endregion

            #region PlusColls

   


            Control[] ctrlTkTt = new Control[]{
                    this.PanelPlusSzukito
            };
            // The extra filter panel is placed into the master filter area.
            MyMasterPage.addPlusControls(ctrlTkTt, this.SzukitoControlMaster.PanelSzukitomezok);


            Control[] ctrlBankiTt2 = new Control[]{
                                    this.PanelExcelExportHivVALNORIA
                                };
            // Each of the three export panels is added to the detail filter area only when the
            // upper-cased location name is in that panel's list; the fourth argument carries the
            // visibility.
            MyMasterPage.addPlusControls(ctrlBankiTt2, this.SzukitoControlDetail.PanelSzukitomezok, true, (new string[] { "WELLATIA", "VALNORIA" }).Contains(Location_name.ToUpper()));

            Control[] ctrlBankiTt = new Control[]{
                                    this.PanelExcelExportHivMELDANIX
                                };
            MyMasterPage.addPlusControls(ctrlBankiTt, this.SzukitoControlDetail.PanelSzukitomezok, true, (new string[] { "WELLATIA", "CYMERO" }).Contains(Location_name.ToUpper()));



            Control[] ctrlExcel = new Control[]{
                    this.PanelExcel
            };
            MyMasterPage.addPlusControls(ctrlExcel, this.SzukitoControlDetail.PanelSzukitomezok, true, (new string[] { "WELLATIA", "CYMERO","VALNORIA" }).Contains(Location_name.ToUpper()));


            MyMasterPage.addEventVisiblePluss();
            #endregion      


            
            SqlDataSource dsEsz2 = this.MyDetailControl.SDSLEszarmazott;
            // Rebuilds the detail source when a master row is selected and the postback came from
            // a find button or the detail grid. For the detail grid, the detail filter is also
            // recharged and rerun so that its rows come from the right database.
            if (SzukitoControlMaster.Grid.SelectedIndex > -1 && (new string[] { "ImageButtonFind", "ImageButtonFindDelete", "GridViewTetel" }).Contains(o))
            {
                detailSettings(SzukitoControlMaster.Grid.SelectedValue);
                if ((new string[] { "GridViewTetel" }).Contains(o))
                {              
                    this.MyDetailControl.reChargeSzukito();
                    SzukitoControlDetail.Find_Click();
                }
            }
        }

        #region Master

        private void SelectedIndexChangedMasterGrid(object sender, EventArgs e)
        {
            object id = SzukitoControlMaster.Grid.SelectedValue;
            if (id != null && id.ToString().Length > 4)
            {
                // Splits the composite key. For example, 1005123 gives the prefix 1005, which is
                // database Id 5, and TranzakcioID 123. Select(...)[0] throws when no registered
                // row has that Id.
                string fid = (Convert.ToInt32(id.ToString().Substring(0, 4)) - 1000).ToString();
                string where = String.Format("TranzakcioID={0}", id.ToString().Substring(4));
                DataRow dr = dsDatabases.Select(String.Format("Id={0}", fid))[0];
                string dbname = dr["DatabaseName"].ToString();

                // The recorder drop-down is rebound against the selected row's own database;
                // Items.Clear first removes the entries loaded for a previously selected database.
                DSRogzitoID.ConnectionString = dr["Connection"].ToString();
                DropDownListRogzitoID.Items.Clear();
                DropDownListRogzitoID.DataBind();

                // The master control loads the PugyTranzakcio row into the fields of
                // PanelTranzakciok through this database's own connection, because the row lives
                // there and not in the central database.
                using (SqlConnection conn = new SqlConnection(dr["Connection"].ToString()))
                {
                    if (!conn.State.Equals(ConnectionState.Open))
                        conn.Open();
                    MyMasterControl.SelectedIndex(conn, new Panel[] { PanelTranzakciok }, String.Format("PugyTranzakcio"), where);
                }

                // Kept for OnDeleteMaster, which acts only when this name is a registered
                // database.
                TextBoxDBDatabaseMaster.Text = dbname;

            }
        }
        #endregion

        #region MasterGridViewEsemenyek

        /// <summary>
        /// Editing serves as a second way to select a row. The edit is cancelled, the row becomes
        /// the selected one, and the detail grid is pointed at that transaction.
        /// </summary>
        private void GridViewTranzakciok_RowEditing(object sender, GridViewEditEventArgs e)
        {
            e.Cancel = true;

            SzukitoControlMaster.Grid.SelectedIndex = e.NewEditIndex;

            MyMasterControl.setSelectedID(MyMasterControl.GVLEszarmazott.SelectedValue.ToString(), false);

            object id = SzukitoControlMaster.Grid.SelectedValue;
            if (id != null && id.ToString().Length > 4)
            {

                detailSettings(id);

                // The master control gets only the TranzakcioID part, without the database prefix.
                MyMasterControl.setSelectedID(id.ToString().Substring(4), false);

                // When the master page has no DetailFkID, the handler stops after detailSettings,
                // before the state switch and the detail refresh.
                if (MyMasterPage.DetailFkID == null)
                {
                   return;
                }

                MyMasterPage.setVisibilities(MasterAndDetail.STATE_SELECT);
                String selectedID = MyMasterControl.getSelectedID();


                // From here on, DetailFkID holds the full composite ID. Later handlers take
                // Substring(4) for the TranzakcioID and the first four digits for the database.
                MyMasterPage.DetailFkID = id.ToString();
                refreshDetail(id, false);
                               
                // Hides hyl, the link control that Sql2Xls receives in callExcel.
                this.hyl.Visible = false;
            }
        }

        private void refreshDetail(object index, bool reChargePageIndex)
        {

            // index must be a composite ID, and only its TranzakcioID part goes into the
            // foreign-key condition; for example, 1005123 adds the condition with the value 123.
            // The detail data is then selected again into DVLEszarmazott so that the control's
            // view matches the new filter.
            MyMasterPage.refreshDetail(MyMasterPage.addCondition(MyDetailControl, MyMasterPage.getDetailFKField() + "=" + index.ToString().Substring(4)), reChargePageIndex);

            MyDetailControl.DVLEszarmazott = (DataView)MyDetailControl.getSDSLEszarmazott().Select(new DataSourceSelectArguments());
            MyMasterPage.getMyMasterPage().clearMessage();
        }
        #endregion

        /* DetailGrid esemény*/
        private void GridViewTetel_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Takes the database from DetailFkID, the composite ID of the selected transaction,
            // and the row from the detail grid's selected PugyBontasID. With no selected detail
            // row, the where condition stays null.
            string id = MyMasterPage.DetailFkID;
            if (id != null && id.ToString().Length > 4)
            {
                string fid = (Convert.ToInt32(id.Substring(0, 4)) - 1000).ToString();
                DataRow dr = dsDatabases.Select(String.Format("Id={0}", fid))[0];
                string dbname = dr["DatabaseName"].ToString();
                string where = null;

                if (this.SzukitoControlDetail.Grid.SelectedValue != null)
                {
                   where = String.Format("PugyBontasID={0}", this.SzukitoControlDetail.Grid.SelectedValue);
                }
                
                using (SqlConnection conn = new SqlConnection(dr["Connection"].ToString()))
                {
                    if (!conn.State.Equals(ConnectionState.Open))
                        conn.Open();
                    // Loads the PugyBontasView row into PanelAdatokTag from that database; the
                    // database name is then recorded for OnDeleteDetail.
                    MyDetailControl.SelectedIndex(conn, new Panel[] { PanelAdatokTag }, String.Format("PugyBontasView"), where);
                }

                MyMasterPage.DetailFkID = id;
                MyMasterPage.selectedIndexChangedDetail(null);
                TextBoxDBDatabaseDetail.Text = dbname;

            }

            // Written again outside the branch, so DetailFkID ends up equal to the value read at
            // the start on every path.
            MyMasterPage.DetailFkID = id;
        }

        private void TranzakciokJarasCancel_Click(object sender, ImageClickEventArgs e)
        {
            // Requires DetailFkID to hold a composite ID, because its Substring(4) feeds both the
            // cancel call and the primary-key condition. When a master row is still selected, the
            // detail source is rebuilt and reloaded in browse state.
            MyMasterPage.DetailCancelAndPostRefresh("1=1", MyMasterPage.DetailFkID.Substring(4), MyMasterControl.getPK_field() + "=" + MyMasterPage.DetailFkID.Substring(4));

            if (SzukitoControlMaster.Grid.SelectedValue != null && SzukitoControlMaster.Grid.SelectedValue.ToString().Length > 4)
            {
                detailSettings(SzukitoControlMaster.Grid.SelectedValue);

                MyMasterPage.setVisibilities(MasterAndDetail.STATE_BROWSE);
                MyMasterPage.refreshDetail(MyMasterPage.addCondition(MyDetailControl, MyMasterPage.getDetailFKField() + "=" + MyMasterPage.DetailFkID.Substring(4)), true); 

                MyDetailControl.DVLEszarmazott = (DataView)MyDetailControl.getSDSLEszarmazott().Select(new DataSourceSelectArguments());   
            }
        }

        /// <summary>
        /// Builds the detail data source for the transaction given by a composite ID. The SQL runs
        /// on the central connection and reaches the owning database by rewriting FROM
        /// PugyBontasView to a three-part name, so database X gives FROM X..PugyBontasView. The
        /// result replaces the control's source, its original SQL and the session entry used by the
        /// detail filter grid.
        /// </summary>
        private void detailSettings(object index)
        {

            SqlDataSource newdata = new SqlDataSource();
            string fid = (Convert.ToInt32(index.ToString().Substring(0, 4)) - 1000).ToString();
            DataRow dr = dsDatabases.Select(String.Format("Id={0}", fid))[0];
            string dbname = dr["DatabaseName"].ToString();

            // Replace inserts a {0} placeholder that String.Format then fills. Text that is
            // already qualified does not match the search string and passes through unchanged.
            newdata.SelectCommand = String.Format(MyDetailControl.getOrigSQL().Replace("FROM PugyBontasView", "FROM {0}PugyBontasView"), dbname + "..");
            newdata.UpdateCommand = this.SzukitoControlDetail.DsMaster.UpdateCommand;
            newdata.ConnectionString = Fuggvenyek.ConnS_Func_Ret();

            MyDetailControl.setSDSLEszarmazott(newdata);


            if (index.ToString().Length > 4)
            {
                // The output of addCondition gets the same qualification, because the condition is
                // added to SQL that can again name the unqualified view.
                newdata.SelectCommand = MyMasterPage.addCondition(MyDetailControl, MyMasterPage.getDetailFKField() + "=" + index.ToString().Substring(4));

                newdata.SelectCommand = String.Format(newdata.SelectCommand.Replace("FROM PugyBontasView", "FROM {0}PugyBontasView"), dbname + "..");
            }
            MyDetailControl.setSDSLEszarmazott(newdata);


            MyDetailControl.setOrigSQL(newdata.SelectCommand);

            // Stored under the detail grid's session key, built in the same way as the master key
            // in Page_Load.
            Session[SzukitoControl.getSESSION_SzukitoGridDataSource("PugyBontasView", this.SzukitoControlDetail.ID, PageAndBrowserFunctions.PageisModal(this.Page))] = newdata;


        }

        /// <summary>
        /// Reverses the payment of the selected split row. The row's transfer date is cleared
        /// first, then its link to the transaction, its paid flag and its paid amount. If no split
        /// row of that transaction remains, the transaction row itself is deleted. The database
        /// comes from TextBoxDBDatabaseDetail and the transaction from the composite ID in
        /// TextBoxDBTranzakcioID.
        /// </summary>
        protected void OnDeleteDetail(object sender, EventArgs e)
        {
            string tranzakcioID = ((TextBox)TextBoxDBTranzakcioID).Text.Substring(4);
            string dbname = ((TextBox)TextBoxDBDatabaseDetail).Text;
            bool hasbon = true;

            string sql = "";
            try
            {
                // Only a name present in dsDatabases is put into the SQL text; any other name is
                // handled as a failure.
                if (!isRegisteredDatabase(dbname))
                {
                    throw new ArgumentException("Ismeretlen adatbázis.");
                }
                // The values travel as parameters; only the checked database name is formatted
                // into the statement.
                sql = String.Format(@"UPDATE {0}PugyPenzugyBontas SET UtalasDatum=null WHERE PugyBontasID=@PugyBontasID", dbname + "..");
                DBFuncs.execSql(sql, new SqlParameter[] { new SqlParameter("@PugyBontasID", ((TextBox)TextBoxDBPugyBontasID).Text) });
                sql = String.Format(@"UPDATE {0}PugyPenzugyBontas SET tranzakcioID=null, Fizetve='N', KifizetettOsszeg=null WHERE PugyBontasID=@PugyBontasID", dbname + "..");
                DBFuncs.execSql(sql, new SqlParameter[] { new SqlParameter("@PugyBontasID", ((TextBox)TextBoxDBPugyBontasID).Text) });
            }
            catch (Exception xc)
            {
                // Admins get the error with the failing SQL appended. Other users get no message,
                // and setting hasbon to false skips the cleanup and the control's Delete.
                if (MyMasterPage.getMyMasterPage().IsAdmin)
                {
                    throw new Exception(xc.Message + Environment.NewLine + sql);
                }
                else
                {
                    hasbon = false;
                }
            }

            if (hasbon)
            {
                // Counts the split rows that still point at the transaction. The transaction row
                // is deleted only when that count is zero, so a transaction with three split rows
                // survives the first two reversals.
                sql = String.Format(@"SELECT COUNT(*) FROM {0}PugyPenzugyBontas WHERE TranzakcioID=@TranzakcioID", dbname + "..");
                int count = DBFuncs.getValueFromSql<int>(sql, new SqlParameter[] { new SqlParameter("@TranzakcioID", tranzakcioID) }, "COLUMN1", false);
                if (count == 0)
                {
                    sql = String.Format(@"DELETE FROM {0}PugyTranzakcio WHERE TranzakcioID=@TranzakcioID", dbname + "..");
                    DBFuncs.execSql(sql, new SqlParameter[] { new SqlParameter("@TranzakcioID", tranzakcioID) });
                }
                // Runs whether or not the transaction row was deleted; the cancel handler added
                // after this one then refreshes the grids.
                MyDetailControl.Delete();
            }
        }

        /// <summary>
        /// Deletes a transaction through the PugyTranzakcioDelete procedure of the database named
        /// in TextBoxDBDatabaseMaster, using the ID taken from InputTextSimpleTranzakcioID.
        /// </summary>
        protected void OnDeleteMaster(object sender, EventArgs e)
        {
            string dbname = ((TextBox)TextBoxDBDatabaseMaster).Text;

            string errsql = "";
            try
            {
                if (!isRegisteredDatabase(dbname))
                {
                    throw new ArgumentException("Ismeretlen adatbázis.");
                }
                // The batch captures the procedure's return value and selects it, so the call
                // comes back as a one-row table.
                errsql = String.Format(@"DECLARE @RETURN_VALUE int; 
                      exec @RETURN_VALUE={0}PugyTranzakcioDelete @TranzakcioID;SELECT @RETURN_VALUE", dbname + "..");

                DataTable dta = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(errsql, new SqlParameter[] { new SqlParameter("@TranzakcioID", InputTextSimpleTranzakcioID.Text) });
            }
            catch (Exception xc)
            {
                // On failure, admins see the error together with the batch and other users see
                // nothing. In both cases the master control's Delete is skipped.
                if (MyMasterPage.getMyMasterPage().IsAdmin)
                {
                    throw new Exception(xc.Message + Environment.NewLine + errsql);
                }
                return;
            }

            MyMasterControl.Delete();
        }

        /// <summary>
        /// Returns false for a null table or an empty name. Otherwise it scans the rows with a
        /// case-sensitive ordinal comparison, so a name that differs only in letter case is
        /// rejected.
        /// </summary>
        private bool isRegisteredDatabase(string dbname)
        {
            if (dsDatabases == null || String.IsNullOrEmpty(dbname))
            {
                return false;
            }
            foreach (DataRow dr in dsDatabases.Rows)
            {
                if (dr["DatabaseName"].ToString().Equals(dbname))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes every transaction matched by the current master filter across all databases. It
        /// rebuilds the filtered union, reads the composite IDs, and sends one batch with an exec
        /// of the owning database's PugyTranzakcioDelete for each row.
        /// </summary>
        protected void Master_DeleteButton_Click(object sender, EventArgs e)
        {

            SqlDataSource dsSz = this.SzukitoControlMaster.DsMaster;
            string szsql = SzukitoControlMaster.Szukites_Where_Create2();
            // The filter WHERE is appended to the master data source's own SelectCommand before
            // newSelect runs, so every per-database branch carries it.
            dsSz.SelectCommand += szsql;


            dsSz = newSelect(dsSz, false, true);
            dsSz.SelectCommand += " ORDER BY RogzitesDatuma DESC";

            // The date is written into the text in place of @Datum because the command runs below
            // as plain SQL without parameters.
            dsSz.SelectCommand = dsSz.SelectCommand.Replace("@Datum", new DateTime(DateYearAndMonthControlFelt.Year, DateYearAndMonthControlFelt.Month, 1).ToString().ToDateFormat(true, false));


            DataTable dta = DBFuncs.getValueFromSql<DataTable>(dsSz.SelectCommand);

            string delcomm = " DECLARE @RETURN_VALUE int; ";
            try
            {




                foreach (DataRow dr in dta.Rows)
                {

                    string fid = (Convert.ToInt32(dr["Id"].ToString().Substring(0, 4)) - 1000).ToString();
                    DataRow drr = dsDatabases.Select(String.Format("Id={0}", fid))[0];
                    string dbname = drr["DatabaseName"].ToString();

                    // Example: rows with IDs 1005123 and 1002040 add an exec of database 5's
                    // PugyTranzakcioDelete with 123 and one of database 2's with 40, after the
                    // single DECLARE. With no rows, the batch only declares and selects.
                    delcomm += String.Format("exec @RETURN_VALUE={0}PugyTranzakcioDelete {1};", dbname + "..", dr["Id"].ToString().Substring(4));
                }

                delcomm += String.Format(@"SELECT @RETURN_VALUE;");

                // The whole batch goes in one round trip, and only the return value of the last
                // procedure call is selected.
                string val = DBFuncs.getValueFromSql<string>(delcomm, null, "COLUMN1", false);
            }
            catch (Exception xc)
            {
                // Non-admin failures are swallowed, and the delete and filter reset below still
                // run.
                if (MyMasterPage.getMyMasterPage().IsAdmin)
                {
                    throw new Exception(xc.Message + Environment.NewLine + delcomm);
                }
            }

            MyMasterControl.Delete();

            // Resets the master filter fields after the delete.
            Controls_Muveletek.ControlDefault(null, this.SzukitoControlMaster.PanelSzukitomezok, 1, null, null, null);
        }



        #region Group
        /// <summary>
        /// Builds a RogzitesDatuma range from the first to the last day of the picked month. The
        /// month is zero-padded, so 3 becomes 03 and the range starts at 'YYYY.03.01'.
        /// </summary>
        private string plusWhere()
        {
            string month = ((DateYearAndMonthControlFelt.Month < 10) ? "0" : "") + DateYearAndMonthControlFelt.Month.ToString();
            return String.Format(" T.RogzitesDatuma BETWEEN '{0}.{1}.01' AND dbo.LastDayOfMonth('{0}.{1}.01') ", DateYearAndMonthControlFelt.Year.ToString(), month);
        }
        #region Contract

        /// <summary>
        /// Turns a single-database SELECT into a UNION with one branch for each database from
        /// Databases.getDatabase(), each reading its tables by three-part name through the central
        /// connection. The source SQL must contain FROM PugyTranzakcio, and can contain LEFT OUTER
        /// JOIN AdmUser and the placeholder column 0 AS ID, because these exact texts are
        /// rewritten. With no databases, only the connection string is set on the result.
        /// </summary>
        public SqlDataSource newSelect(SqlDataSource SDSLEszarmazott, bool order = true, bool fullname = false, string[] kozl=null)
        {
            SqlDataSource result = new SqlDataSource();
            System.Data.DataTable dt = Databases.getDatabase();
            if (dt != null && dt.Rows.Count > 0)
            {

                // Every branch is prefixed with the 7-character ' UNION ', which Substring(7)
                // strips from the front afterwards. UNION also drops duplicate rows, but the
                // prefixed ID differs between databases.
                string dbselect = @" UNION " + SDSLEszarmazott.SelectCommand;
                string comm = "";

                foreach (DataRow item in dt.Rows)
                {
                    string dbname = item["DatabaseName"].ToString();
                    string dbn = "";
                    if (fullname)
                    {
                        // With fullname, a non-empty Name becomes a constant column, ,'<Name>' AS
                        // dbname, placed just before FROM.
                        dbn = item["Name"].ToString();
                        if (dbn.Length > 0)
                        {
                            dbn = String.Format(",'{0}' AS dbname ", dbn);
                        }
                    }
                    // The prefix is the database Id plus 1000, so Id 5 gives 1005. It has four
                    // digits for Ids 0 to 8999, which the Substring(0, 4) decoders rely on.
                    string contcons = (Convert.ToInt32(item["Id"]) + 1000).ToString();

                    // The composite ID is the prefix and TranzakcioID joined as text and cast to
                    // INT, so 1005 and 123 give 1005123. A six-digit TranzakcioID still fits
                    // (1005999999), but a seven-digit one exceeds the INT range. The branch text
                    // goes through String.Format, so any other braces in the SQL would throw.
                    comm += String.Format(dbselect.Replace("FROM PugyTranzakcio", "{1} FROM {0}PugyTranzakcio")
                                                                 .Replace("LEFT OUTER JOIN AdmUser", " LEFT OUTER JOIN {0}AdmUser")
                                                                 .Replace("0 AS ID", "CAST(('{2}'+CAST(T.TranzakcioID AS NVARCHAR)) AS INT) AS ID"), dbname + "..", dbn, contcons);
                }

                comm = comm.Substring(7);
                if (order)
                {
                    // ORDER BY 2 sorts by the second column of the union.
                    comm += " ORDER BY 2";
                }

                result.SelectCommand = comm;
            }
            result.ConnectionString = Fuggvenyek.ConnS_Func_Ret();

            return result;
        }

        /// <summary>
        /// Repeats a template SQL once per database, joined with UNION ALL, which keeps duplicates.
        /// The template uses {0} for the database prefix with two dots and {1} for the optional
        /// dbname column, as the getsql queries do. An ORDER BY 2 in the template is removed first.
        /// </summary>
        public SqlDataSource newSelect2(SqlDataSource SDSLEszarmazott, bool order = true, bool fullname = false)
        {
            SqlDataSource result = new SqlDataSource();
            System.Data.DataTable dt = Databases.getDatabase();
            string dbselect = @" UNION ALL ";
            if (dt != null && dt.Rows.Count > 0)
            {
                string selectparancs = dbselect + SDSLEszarmazott.SelectCommand.Replace("ORDER BY 2", "");
                string comm = "";

                foreach (DataRow item in dt.Rows)
                {
                    string dbname = item["DatabaseName"].ToString();
                    string dbn = "";
                    if (fullname)
                    {
                        dbn = item["Name"].ToString();
                        if (dbn.Length > 0)
                        {
                            dbn = String.Format(",'{0}' AS dbname ", dbn);
                        }
                    }

                    comm += String.Format(selectparancs, dbname + "..", dbn);
                }

                // Returns null when the concatenation is shorter than one separator.
                if (comm.Length < dbselect.Length)
                {
                    return null;
                }

                // Strips the leading ' UNION ALL ', which is 11 characters long.
                comm = comm.Substring(dbselect.Length);

                if (order)
                {
                    comm += " ORDER BY 2";
                }

                result.SelectCommand = comm;
            }
            result.ConnectionString = Fuggvenyek.ConnS_Func_Ret();

            return result;
        }
        #endregion
        #endregion


        #region Excel
        /// <summary>
        /// Export buttons: each passes the EllFormaID list that getsql turns into an IN filter and
        /// that getExcelParams uses to pick the headers. No argument means no form filter and the
        /// KTK layout.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Click(object sender, ImageClickEventArgs e)
        {
            callExcel();
        }
        private void KozpontiEgyszeruGIRO_Id_Click(object sender, ImageClickEventArgs e)
        {
            callExcel("2101");
        }
        private void KozpontiEgyszeruGIRO_Fht_Click(object sender, ImageClickEventArgs e)
        {
            callExcel("2116,2200");
        }
        private void KozpontiEgyszeruGIRO_Ot_Click(object sender, ImageClickEventArgs e)
        {
            callExcel("1104,1204,17001");
        }
        private void KozpontiEgyszeruGIRO_Ap_Click(object sender, ImageClickEventArgs e)
        {
            callExcel("2104");
        }
        private void KozpontiEgyszeruGIRO_Gyod_Click(object sender, ImageClickEventArgs e)
        {
            callExcel("2117");
        }
        private void KozpontiEgyszeruGIRO_Gy_Click(object sender, ImageClickEventArgs e)
        {
            callExcel("1103,17002");
        }

        /// <summary>
        /// Exports the split rows of the selected transaction and does nothing without a selected
        /// master row. The layout depends on the first split row's UtalasFajta: 2 gives the address
        /// columns, and any other value, or no row at all, gives the account-number columns.
        /// </summary>
        private void callExcel(string Ellforma=null)
        {
            object id = SzukitoControlMaster.Grid.SelectedValue;

            string dbname = "";
            if (id != null && id.ToString().Length > 4)
            {
                // Reloads the detail grid for this transaction before exporting.
                refreshDetail(id,true);
                string fid = (Convert.ToInt32(id.ToString().Substring(0, 4)) - 1000).ToString();
                DataRow dr = dsDatabases.Select(String.Format("Id={0}", fid))[0];
                dbname = dr["DatabaseName"].ToString();
            }
            else
            {
                return;
            }


            // Runs on the central connection; the database-specific tables are reached through the
            // prefixes that newSelect2 fills in.
            using (SqlConnection cnn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!cnn.State.Equals(ConnectionState.Open))
                    cnn.Open();


                bool banki = true;

                // TOP 1 without ORDER BY: the transfer kind of a single split row decides the
                // layout for the whole file.
                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(cnn, String.Format(@"SELECT TOP 1 (SELECT UtalasFajta FROM {0}PugyUtalasTipus WHERE PugyUtalasTipusID=B.UtalasTipusID) AS Fajta 
                      FROM {0}PugyPenzugyBontas B WHERE TranzakcioID=", dbname + "..") + id.ToString().Substring(4));
                if (dt != null && dt.Rows.Count > 0)
                {
                    banki = !dt.Rows[0][0].ToString().Equals("2");
                }
                
                string excel_parancs = getsql(id, banki, Ellforma);
                    SqlDataSource getsqlds = new SqlDataSource();
                    getsqlds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                    getsqlds.SelectCommand = excel_parancs;
                    // fullname follows Ellforma, so every filtered layout gets the dbname column
                    // that its headers and GROUP BY expect, and the unfiltered KTK layout gets
                    // none. ORDER BY CimzettNev applies to the whole UNION ALL.
                    excel_parancs = this.newSelect2(getsqlds, false, Ellforma!=null).SelectCommand + " ORDER BY CimzettNev";
                

                if (excel_parancs != null)
                {
                    string sql = String.Format(excel_parancs);
                    string type = "xls";


                    // Output type: 0 and 2 give xls, 1 gives csv and 3 gives xlsx; any other value
                    // keeps xls.
                    switch (this.DropDownListAllTip.SelectedValue)
                    {
                        case "0": type = "xls"; break;
                        case "1": type = "Csv"; break;
                        case "2": type = "xls"; break;
                        case "3": type = "xlsx"; break;
                    }

                    // The file name is built from the user, for example tablazat<user>.xlsx. The
                    // file is saved in the application's temp folder and linked through an
                    // app-relative path.
                    string filenev = String.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                    string contentfilename = String.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), type);
                    string contentfilenamePath = String.Format(@"{0}{1}\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, contentfilename);
                    string fileHref = String.Format(@"~/{0}/{1}", FileStoreTemp.DIR_TEMP, contentfilename);


                    // An empty or null result writes no file and shows no message.
                    DataTable dta = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(cnn, sql);
                    try
                    {
                        if (dta != null && dta.Rows.Count > 0)
                        {

                            string[] tomb;
                            CellType[] tip;

                            getExcelParams(banki, Ellforma, out tomb, out tip);

                            // Value 1 (csv) passes the cell types and value 0 exports without
                            // them. Values 2 and 3 go through Sql2Xls, which receives the file
                            // name without its extension and the hyl link control.
                            if (this.DropDownListAllTip.SelectedValue.Equals("1"))
                            {
                                Classes.ExcelFunctions.exportAndSave(this.Page, contentfilename, fileHref, contentfilenamePath, new ExcelInfo[] { new ExcelInfo(tomb, dta, tip) });
                            }
                            else if(this.DropDownListAllTip.SelectedValue.Equals("0"))
                            {
                                Classes.ExcelFunctions.exportAndSave(this.Page, contentfilename, fileHref, contentfilenamePath, new ExcelInfo[] { new ExcelInfo(tomb, dta) });
                            }
                            else
                            {
                                Classes.ExcelFunctions.Sql2Xls(this.Page, dta, filenev, "." + type, tomb, this.hyl, 2);
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // An InvalidOperationException from the writers becomes a message asking
                        // for another output type; other exceptions propagate.
                        this.MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }
            }
        }

        /// <summary>
        /// Headers and cell types are positional and must match, column for column, the SELECT list
        /// that getsql returns for the same banki and Ellforma. For example, the unfiltered account
        /// layout is name, account, case number, amount, note and KTK: six headers for six columns.
        /// </summary>
        private void getExcelParams(bool banki, string Ellforma, out string[] tomb, out CellType[] tip)
        {
            if (banki)
            {
                tomb = new string[]{"Jogosult neve","Jogosult számlaszáma","Jogosult azonosítója","Összeg","Közlemény"
                                    ,"Járás megnevezése","Időszak megjelölése (tól-ig)","Adóazonosító jel","Levont nyugdíjjárulék van"};

                tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str,
                                    CellType.Str, CellType.Str, CellType.Str, CellType.Str};

                if (Ellforma == null)
                {
                    tomb = new string[]{"Jogosult neve","Jogosult számlaszáma","Jogosult azonosítója","Összeg","Közlemény"
                                        ,"KTK"};
                    tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str,
                                        CellType.Str};
                    return;
                }
                else if (Ellforma.Equals("2101") || Ellforma.Equals("2116,2200"))
                {
                    // For 2101 and the 2116,2200 list, the last of the nine headers is dropped and
                    // the tax-ID slot is renamed jogán. That leaves eight headers: name, account,
                    // case number, amount, note, dbname, period, and the adoszam column that those
                    // queries append.
                    Array.Resize<string>(ref tomb, tomb.Length - 1);
                    tomb[tomb.Length - 1] = "jogán";                 
                    Array.Resize<CellType>(ref tip, tip.Length - 1);
                }
                else if (Ellforma.Equals("1103,17002"))
                {
                    // Grouped layout: eight headers ending with the child count, which matches the
                    // COUNT(*) AS db column of the GROUP BY query.
                    tomb = new string[]{"Jogosult neve","Jogosult számlaszáma","Jogosult azonosítója","Összeg","Közlemény"
                                    ,"Járás megnevezése","Időszak megjelölése (tól-ig)","Gyermekek száma"};

                    tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str,
                                    CellType.Str, CellType.Str, CellType.Str};
                }

                else
                {
                    // Any other list drops the last two headers, leaving seven that match name,
                    // account, case number, amount, note, dbname and period.
                    Array.Resize<string>(ref tomb, tomb.Length - 2);
                    Array.Resize<CellType>(ref tip, tip.Length - 2);
                }
            }
            else
            {
                // Address layout: postal code, settlement and street take the place of the account
                // column, so each list is two longer than its account counterpart and the amount
                // moves to index 5.
                tomb = new string[]{"Címzett neve","Címzett azonosítója","Irányítószám","Rendeltetési hely"
                                    ,"Utca házszám","Összeg","Közlemény"
                                    ,"Járás megnevezése","Időszak megjelölése (tól-ig)","Adóazonosító jel","Levont nyugdíjjárulék van"};

                tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Str
                                    ,CellType.Str, CellType.Int, CellType.Str, CellType.Str
                                    ,CellType.Str, CellType.Str, CellType.Str};

                if (Ellforma == null)
                {
                    tomb = new string[]{"Címzett neve","Címzett azonosítója","Irányítószám","Rendeltetési hely"
                                    ,"Utca házszám","Összeg","Közlemény"
                                    ,"KTK"};

                    tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Str
                                    ,CellType.Str, CellType.Int, CellType.Str
                                    ,CellType.Str};
                    return;
                }
                else if (Ellforma.Equals("2101") || Ellforma.Equals("2116,2200"))
                {
                    Array.Resize<string>(ref tomb, tomb.Length - 1);
                    tomb[tomb.Length - 1] = "jogán";
                    Array.Resize<CellType>(ref tip, tip.Length - 1); 
                }
                else if (Ellforma.Equals("1103,17002"))
                {
                    tomb = new string[]{"Címzett neve","Címzett azonosítója","Irányítószám","Rendeltetési hely"
                                    ,"Utca házszám","Kifizetendő összeg","Közlemény"
                                    ,"Járás megnevezése","Időszak megjelölése (tól-ig)","Gyermekek száma"};

                    tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Str
                                    ,CellType.Str, CellType.Int, CellType.Str
                                    ,CellType.Str, CellType.Str, CellType.Str};
                }
                else
                {
                    Array.Resize<string>(ref tomb, tomb.Length - 2);
                    Array.Resize<CellType>(ref tip, tip.Length - 2);
                }
            }

            // Reached only with a non-null Ellforma, because both null branches return earlier.
            // 2104 and 2117 replace whatever was chosen with the 18-column layout of their
            // dedicated queries, whatever banki is.
            if (Ellforma.Equals("2104"))
            {
                tomb = new string[]{"Címzett neve","Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma"
                                    ,"Címzett azonosítója","Összeg","Bruttó","Közlemény","Időszak megjelölése (tól-ig)"
                                    ,"Levont nyugdíjjárulék van","Járás megnevezése","Születési név","Anyja neve","TAJ","Születési hely, idő","Lakcím"};
                tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Str,CellType.Str,CellType.Str
                                    ,CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str
                                    , CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str};
            }

            if (Ellforma.Equals("2117"))
            {
                tomb = new string[]{"Címzett neve","Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma"
                                    ,"Címzett azonosítója","Összeg","Bruttó","Közlemény","Időszak megjelölése (tól-ig)"
                                    ,"Levont nyugdíjjárulék van","Járás megnevezése","Születési név","Anyja neve","TAJ","Születési hely, idő","Lakcím"};
                tip = new CellType[]{CellType.Str, CellType.Str, CellType.Str, CellType.Str,CellType.Str,CellType.Str
                                    ,CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str
                                    , CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str};
            }
        }

        /// <summary>
        /// Returns a SQL template for one transaction, with {0} for the database prefix and {1} for
        /// the optional dbname column; newSelect2 fills both later. index is a composite ID, and
        /// only its Substring(4) goes into the WHERE. 2104 and 2117 return dedicated queries;
        /// otherwise banki and Ellforma choose between the account and address forms, each plain or
        /// grouped.
        /// </summary>
        private string getsql(object index,bool banki, string Ellforma = null)
        {
            // Default tail: the dbname slot, then the paid period. The period runs from the later
            // of the payment start and the first day of the due month to the earlier of the end
            // date and that month's last day. CONVERT style 102 writes yyyy.mm.dd, and fixed
            // fallback dates replace nulls.
            string elfm = @"{1},CONVERT(VARCHAR(10),
                    ISNULL(dbo.MaxDate(F.FolyositasDatum,dbo.FirstDayOfMonth(B.Esedekesdatum)),'1900.01.01')
                ,102) + ' - '+
                CONVERT(VARCHAR(10),
                    ISNULL(dbo.MinDate(F.MegszunesDatuma,dbo.LastDayOfMonth(B.Esedekesdatum)),'2900.01.01')
                ,102)
                    AS tartam";

            if (Ellforma == null)
            {
                // No filter: an empty KTK column followed by the dbname slot, which stays empty
                // because callExcel passes fullname false in this case.
                elfm = ",'' AS KTK {1}";
            }
            else if (Ellforma.Equals("2101") || Ellforma.Equals("2116,2200"))
            {
                // Variant for the 2116,2200 list: the period also starts no earlier than the end
                // of a suspension that ends in the due month, and ends no later than the start of
                // one that begins in it.
                string ch = @"{1},CONVERT(VARCHAR(10),
                    dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,dbo.FirstDayOfMonth(B.Esedekesdatum)),
                        ISNULL((SELECT TOP 1 Vege FROM {0}EllSzunet ss WHERE ss.FelvetelID=f.felvetelid 
                            AND Vege BETWEEN dbo.FirstDayOfMonth(B.Esedekesdatum) AND dbo.LastDayOfMonth(B.Esedekesdatum)),'1900.01.01'))
                ,102) + ' - '+
                CONVERT(VARCHAR(10),
                    dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,dbo.LastDayOfMonth(B.Esedekesdatum)),
                        ISNULL((SELECT TOP 1 Kezdete FROM {0}EllSzunet ss WHERE ss.FelvetelID=f.felvetelid 
                            AND Kezdete BETWEEN dbo.FirstDayOfMonth(B.Esedekesdatum) AND dbo.LastDayOfMonth(B.Esedekesdatum)),'2900.01.01'))
                ,102)
                    AS tartam";


                // Both lists append adoszam. When the recipient is not the beneficiary client, it
                // holds the beneficiary's name and birth date followed by jogán; otherwise it is
                // an empty string.
                elfm = ((Ellforma.Equals("2116,2200")) ? ch : elfm)+@",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN 
                        (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM {0}SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)
                        ELSE '' END AS adoszam";
            }
            else if (Ellforma.Equals("2104"))
            {
                // Dedicated 2104 query with 18 columns in the order of its headers. Address parts
                // are filled only for UtalasFajta 2 and the account number only for 5. Net and
                // gross amounts are rounded to integers, and a yes/no column shows a
                // pension-contribution deduction covering the due month. Split rows are filtered
                // by TranzakcioID both inside the derived table and in the outer WHERE.
                return @"SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),'')) AS CimzettNev,(SELECT Sz.Adoszam FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                         UNION SELECT Sz.Adoszam FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') ELSE NULL END AS HazSzam,CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END  AS CimzettSzamlaSzam,F.FelvUgyiratszam,CAST(ROUND(KifizetettOsszeg,0) AS INT) AS KifizetendoKerek,CAST(ROUND(p.utalasosszeg,0) AS INT) AS Brutto,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),
                        ISNULL(dbo.MaxDate(F.FolyositasDatum,dbo.FirstDayOfMonth(B.Esedekesdatum)),'1900.01.01')
                        ,102) + ' - '+
                        CONVERT(VARCHAR(10),
                            ISNULL(dbo.MinDate(F.MegszunesDatuma,dbo.LastDayOfMonth(B.Esedekesdatum)),'2900.01.01')
                        ,102)
                        AS tartam
                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,dbo.FirstDayOfMonth(B.Esedekesdatum),dbo.FirstDayOfMonth(B.Esedekesdatum)) VAN FROM {0}PugyLevonas PL
                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN 
 	                                (SELECT LevonasJogcimID FROM {0}LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')
                                  ORDER BY VAN DESC
                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas{1},LeanykoriNev,AnyjaNeve,TAJSzam,ISNULL((SELECT TelepulesNev FROM {0}CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'') AS SzulHely,ISNULL((SELECT TOP 1 
                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+
                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') 
                                FROM {0}SzeUgyfelCim BB
                                LEFT OUTER JOIN {0}CimTelepules TT ON BB.TelepulesID=TT.TelepulesID
                                LEFT OUTER JOIN {0}CimUtca AS UU ON BB.UtcaID=UU.UtcaID
                                WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim
                     FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID
                        ,CimzettUtcaID,CimzettHazszam,Esedekesdatum,KifizetettOsszeg,TranzakcioID
                           FROM {0}PugyPenzugyBontas
                           WHERE TranzakcioID=" + index.ToString().Substring(4) + @") AS B LEFT OUTER JOIN {0}PugyPenzugy AS P ON B.PugyID=P.PugyID LEFT OUTER JOIN {0}PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN {0}EllFelvetel F ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN {0}CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN {0}CimUtca AS U ON B.CimzettUtcaID=U.UtcaID LEFT OUTER JOIN {0}Szeugyfel AS Ugy ON F.UgyfelID=Ugy.UgyfelID INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID WHERE B.TranzakcioID=" + index.ToString().Substring(4) + ((Ellforma!=null)? " AND F.EllFormaID IN (2104)" : "");
            }
            else if (Ellforma.Equals("2117"))
            {
                // Same as the 2104 query, with 2117 in the closing EllFormaID filter.
                return @"SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),'')) AS CimzettNev,(SELECT Sz.Adoszam FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                         UNION SELECT Sz.Adoszam FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') ELSE NULL END AS HazSzam,CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END  AS CimzettSzamlaSzam,F.FelvUgyiratszam,CAST(ROUND(KifizetettOsszeg,0) AS INT) AS KifizetendoKerek,CAST(ROUND(p.utalasosszeg,0) AS INT) AS Brutto,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),
                        ISNULL(dbo.MaxDate(F.FolyositasDatum,dbo.FirstDayOfMonth(B.Esedekesdatum)),'1900.01.01')
                        ,102) + ' - '+
                        CONVERT(VARCHAR(10),
                            ISNULL(dbo.MinDate(F.MegszunesDatuma,dbo.LastDayOfMonth(B.Esedekesdatum)),'2900.01.01')
                        ,102)
                        AS tartam
                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,dbo.FirstDayOfMonth(B.Esedekesdatum),dbo.FirstDayOfMonth(B.Esedekesdatum)) VAN FROM {0}PugyLevonas PL
                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN 
 	                                (SELECT LevonasJogcimID FROM {0}LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')
                                  ORDER BY VAN DESC
                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas{1},LeanykoriNev,AnyjaNeve,TAJSzam,ISNULL((SELECT TelepulesNev FROM {0}CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'') AS SzulHely,ISNULL((SELECT TOP 1 
                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+
                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') 
                                FROM {0}SzeUgyfelCim BB
                                LEFT OUTER JOIN {0}CimTelepules TT ON BB.TelepulesID=TT.TelepulesID
                                LEFT OUTER JOIN {0}CimUtca AS UU ON BB.UtcaID=UU.UtcaID
                                WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim
                     FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID
                        ,CimzettUtcaID,CimzettHazszam,Esedekesdatum,KifizetettOsszeg,TranzakcioID
                           FROM {0}PugyPenzugyBontas
                           WHERE TranzakcioID=" + index.ToString().Substring(4) + @") AS B LEFT OUTER JOIN {0}PugyPenzugy AS P ON B.PugyID=P.PugyID LEFT OUTER JOIN {0}PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN {0}EllFelvetel F ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN {0}CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN {0}CimUtca AS U ON B.CimzettUtcaID=U.UtcaID LEFT OUTER JOIN {0}Szeugyfel AS Ugy ON F.UgyfelID=Ugy.UgyfelID INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID WHERE B.TranzakcioID=" + index.ToString().Substring(4) + ((Ellforma != null) ? " AND F.EllFormaID IN (2117)" : "");
            }
            

            // Account-number forms; Ellforma ?? "" lets the comparison run when no filter was
            // given.
            if (banki)
            {
                if ((Ellforma ?? "").Equals("1103,17002"))
                {
                    // Per-row input of the grouped form: each split row gives the recipient name,
                    // the account without dashes, the case number, the rounded amount, the note,
                    // the dbname slot and the period. The recipient name carries the beneficiary's
                    // name and birth date unless BontasJogcimID is 12.
                    string aggrselect = @"SELECT    
                    UPPER(ISNULL(
                            (CASE WHEN B.CimzettUgyfelID IS NOT NULL 
    	                        THEN (SELECT Sz.UgyfelNev FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID)
    	                        ELSE (SELECT Sz.Nev FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)
                             END)
                        ,''))
                        +CASE WHEN B.BontasJogcimID!=12 
                            THEN ' ('+(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo) AS UgyfelNevSzul FROM {0}SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)+')' 
                            ELSE '' END AS CimzettNev
                        ,REPLACE(B.CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam,F.FelvUgyiratszam,CAST(ROUND(KifizetettOsszeg,0) AS INT) AS KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl{1},CONVERT(VARCHAR(10),
                                dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,dbo.FirstDayOfMonth(B.Esedekesdatum)),
                                    ISNULL((SELECT TOP 1 Vege FROM {0}EllSzunet ss WHERE ss.FelvetelID=f.felvetelid 
                                        AND Vege BETWEEN dbo.FirstDayOfMonth(B.Esedekesdatum) AND dbo.LastDayOfMonth(B.Esedekesdatum)),'1900.01.01'))
                            ,102) + ' - '+
                            CONVERT(VARCHAR(10),
                                dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,dbo.LastDayOfMonth(B.Esedekesdatum)),
                                    ISNULL((SELECT TOP 1 Kezdete FROM {0}EllSzunet ss WHERE ss.FelvetelID=f.felvetelid 
                                        AND Kezdete BETWEEN dbo.FirstDayOfMonth(B.Esedekesdatum) AND dbo.LastDayOfMonth(B.Esedekesdatum)),'2900.01.01'))
                            ,102)
                             AS tartam FROM {0}PugyPenzugyBontas B LEFT OUTER JOIN {0}PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN {0}EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID WHERE TranzakcioID=" + index.ToString().Substring(4) + ((Ellforma != null) ? " AND F.EllFormaID IN (1103,17002)" : "");

                    // Rows that share recipient, account, case number, note, period and database
                    // collapse into one, with summed amounts and the row count as db. For example,
                    // three such split rows of 10000 each give Kerek 30000 and db 3.
                    string comm = string.Format(@"SELECT CimzettNev,CimzettSzamlaSzam,FelvUgyiratszam,SUM(KifizetendoKerek) AS Kerek,kozl,dbname,tartam,COUNT(*) AS db FROM ({0}) k GROUP BY CimzettNev,CimzettSzamlaSzam,FelvUgyiratszam,kozl,tartam,dbname",aggrselect);
                    return comm;
                }


                // Plain account form: the beneficiary client is joined directly as SzeUgyfel, and
                // elfm supplies the trailing columns. With a filter, Ellforma is inserted as the
                // IN list, for example 1104,1204,17001.
                return @"SELECT    
                    UPPER(ISNULL(
                            (CASE WHEN B.CimzettUgyfelID IS NOT NULL 
    	                        THEN (SELECT Sz.UgyfelNev FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID)
    	                        ELSE (SELECT Sz.Nev FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)
                             END)
                        ,''))
                        +CASE WHEN B.BontasJogcimID!=12 THEN ' ('+SzeUgyfel.UgyfelNev+', '+dbo.LongYearMonthDay2(SzulIdo)+')' ELSE '' END AS CimzettNev
                    ,REPLACE(B.CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam
                    ,F.FelvUgyiratszam as FelvUgyiratSzam
                    ,CAST(ROUND(KifizetettOsszeg,0) AS INT) AS KifizetendoKerek   
                    ,RTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl
                    " + elfm + @"
                FROM {0}PugyPenzugyBontas B
                LEFT OUTER JOIN {0}PugyPenzugy P ON B.PugyID=P.PugyID
                LEFT OUTER JOIN {0}CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID
                LEFT OUTER JOIN {0}CimUtca U ON B.CimzettUtcaID=U.UtcaID
                INNER JOIN {0}EllFelvetel F ON F.FelvetelID=P.FelvetelID
                INNER JOIN {0}SzeUgyfel ON SzeUgyfel.UgyfelID=F.UgyfelID
                INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID
                INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID
                WHERE TranzakcioID=" + index.ToString().Substring(4)+((Ellforma != null) ? " AND F.EllFormaID IN ("+Ellforma+")" : "");
            }
            else
            {
                // Address forms mirror the account forms, with postal code, settlement and street
                // in place of the account number.
                if ((Ellforma ?? "").Equals("1103,17002"))
                {
                    string aggrselect = @"SELECT    
                    UPPER(ISNULL(
                            (CASE WHEN B.CimzettUgyfelID IS NOT NULL 
    	                        THEN (SELECT Sz.UgyfelNev FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID)
    	                        ELSE (SELECT Sz.Nev FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)
                             END)
                        ,''))
                        +CASE WHEN B.BontasJogcimID!=12 
                            THEN ' ('+(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo) AS UgyfelNevSzul FROM {0}SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)+')' 
                            ELSE '' END AS CimzettNev
                    ,F.FelvUgyiratszam,ISNULL(T.IrSzam,'') AS IrSzam,ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) AS TelepulesNev,ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') AS HazSz,CAST(ROUND(KifizetettOsszeg,0) AS INT) AS KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl{1},CONVERT(VARCHAR(10),
                                dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,dbo.FirstDayOfMonth(B.Esedekesdatum)),
                                    ISNULL((SELECT TOP 1 Vege FROM {0}EllSzunet ss WHERE ss.FelvetelID=f.felvetelid 
                                        AND Vege BETWEEN dbo.FirstDayOfMonth(B.Esedekesdatum) AND dbo.LastDayOfMonth(B.Esedekesdatum)),'1900.01.01'))
                            ,102) + ' - '+
                            CONVERT(VARCHAR(10),
                                dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,dbo.LastDayOfMonth(B.Esedekesdatum)),
                                    ISNULL((SELECT TOP 1 Kezdete FROM {0}EllSzunet ss WHERE ss.FelvetelID=f.felvetelid 
                                        AND Kezdete BETWEEN dbo.FirstDayOfMonth(B.Esedekesdatum) AND dbo.LastDayOfMonth(B.Esedekesdatum)),'2900.01.01'))
                            ,102)
                             AS tartam FROM {0}PugyPenzugyBontas B LEFT OUTER JOIN {0}PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN {0}EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID LEFT OUTER JOIN {0}CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN {0}CimUtca AS U ON B.CimzettUtcaID=U.UtcaID WHERE TranzakcioID=" + index.ToString().Substring(4) + ((Ellforma != null) ? " AND F.EllFormaID IN (1103,17002)" : "");

                    // Same grouping as the account form, with the address columns as keys in place
                    // of the account.
                    string comm = string.Format(@"SELECT CimzettNev,FelvUgyiratszam,IrSzam,TelepulesNev,HazSz,SUM(KifizetendoKerek) AS Kerek,kozl,dbname,tartam,COUNT(*) AS db FROM ({0}) k GROUP BY CimzettNev,IrSzam,TelepulesNev,HazSz,FelvUgyiratszam,kozl,tartam,dbname", aggrselect);
                    return comm;
                }


                // Plain address form: settlement and street prefer PugyShortName, and elfm adds
                // the trailing columns. The filter list is inserted in the same way as in the
                // account form.
                return @"SELECT    
                    UPPER(ISNULL(
                            (CASE WHEN B.CimzettUgyfelID IS NOT NULL 
    	                        THEN (SELECT Sz.UgyfelNev FROM {0}SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID)
    	                        ELSE (SELECT Sz.Nev FROM {0}JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)
                             END)
                        ,''))
                        +CASE WHEN B.BontasJogcimID!=12 THEN ' ('+SzeUgyfel.UgyfelNev+', '+dbo.LongYearMonthDay2(SzulIdo)+')' ELSE '' END AS CimzettNev,FelvUgyiratszam,IrSzam,ISNULL(CAST( T.PugyShortName AS varchar(50)),TelepulesNev) AS TelepulesNev
                    ,ISNULL(CAST( U.PugyShortName AS varchar(50)),UtcaNev)+' '+B.CimzettHazszam AS Utca
                    ,CAST(ROUND(KifizetettOsszeg,0) AS INT) AS KifizetendoKerek
                    ,RTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl" + elfm + @" 
                    FROM {0}PugyPenzugyBontas B
                    LEFT OUTER JOIN {0}PugyPenzugy P ON B.PugyID=P.PugyID
                    LEFT OUTER JOIN {0}CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID
                    LEFT OUTER JOIN {0}CimUtca U ON B.CimzettUtcaID=U.UtcaID
                    INNER JOIN {0}EllFelvetel F ON F.FelvetelID=P.FelvetelID
                    INNER JOIN {0}SzeUgyfel ON SzeUgyfel.UgyfelID=F.UgyfelID
                    INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID
                    INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID
                    WHERE TranzakcioID=" + index.ToString().Substring(4) + ((Ellforma != null) ? " AND F.EllFormaID IN (" + Ellforma + ")" : "");
            }
        }
    }
}
        #endregion
