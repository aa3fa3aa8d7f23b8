/*
 * Code-behind for a WebForms page where a record chosen in the master grid gets a flat and a list
 * of linked clients, saved as rows of BerLakBerbeAdas. On the first request Page_Load fills the
 * dropdowns and stores a fresh Datas object. On every request it rebuilds the filter, grid
 * columns, popups and event handlers. The Datas object holds two tables: Streets, the candidate
 * clients, and Selected_streets, the clients linked to the record. It is kept in Store under
 * "BerLakPalyazat" plus the module ID, and each handler that changes it stores it again before
 * rebinding the grids. ImageButtonFinish_Click turns Selected_streets into one SQL batch of
 * deletes and inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using DesignFunctions = kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
 
    public partial class Palyazatok : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned at the top of every Page_Load. The Adatok getter reads the module ID through
        /// it, so Adatok must not be read before Page_Load has run that far.
        /// </summary>
        private WebIKSZ MyMasterPage = null;
        private MasterControl MyMasterControl = null;
        /// <summary>
        /// Filled only on the first request by dataSourceCharge(con) and stored under
        /// "BerLakJogcimGroup". On postbacks it stays null, and later code reads the stored copy
        /// from Store instead.
        /// </summary>
        private DataTable Jogosultsag = null;

        /// <summary>
        /// Backing field for Adatok. On the first request Clear() sets it to a pair of empty
        /// tables, which Page_Load then stores.
        /// </summary>
        private Common.AltalanosEGyesites.Datas adatok = null;
        /// <summary>
        /// Loads lazily and is cached for the rest of the request. Changes reach later requests
        /// only through the explicit storeLocalParams calls in the handlers.
        /// </summary>
        private Common.AltalanosEGyesites.Datas Adatok
        {
            get
            {
                if (adatok != null) return adatok;

                // Every store call on this page uses the same key, so this returns whatever the
                // last handler saved for this module.
                adatok = Store.getLocalParams<Common.AltalanosEGyesites.Datas>(this.Page, "BerLakPalyazat", MyMasterPage.getModulID().ToString());
                return adatok;
            }
        }

        /// <summary>
        /// The order matters: the master page and control are fetched first, because the filter,
        /// popups and handlers below all use them. Handlers are attached on every request because
        /// delegates are not kept between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.PermissionHandler = true;

            if (!IsPostBack)
            {
                // The parameterless overload only resets adatok through Clear(). The connection
                // overload below loads the dropdown sources.
                dataSourceCharge();
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    // A newly constructed SqlConnection is Closed, so Open always runs here. The
                    // using block disposes the connection when the block ends.
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }

                    dataSourceCharge(con);
                }

                // Setting the checkbox on the first load means plusWhere() below starts by hiding
                // records that already have a decided lease row.
                GraphicalCheckBoxNemElbiralt.Checked = true;
            }
            
            // Both helpers run on every request. initGridView checks for an existing command
            // column before adding one, so postbacks do not add a second select button.
            initGridView();
            initPanel();

            // When the checkbox is off the result is empty, and the grid's Where parameter falls
            // back to "1=1" so it always holds a valid predicate.
            string where_IKSZ_Plus = plusWhere();
            if (where_IKSZ_Plus.Length > 0)
            {
                MyMasterControl.setWhere_plus(where_IKSZ_Plus);
            }
                        
            if (where_IKSZ_Plus.Length > 0)
                SzukitoControlMaster.DsMaster.SelectParameters["Where"].DefaultValue = where_IKSZ_Plus;
            else
                SzukitoControlMaster.DsMaster.SelectParameters["Where"].DefaultValue = "1=1";
            
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2,     PanelAdatok, "BerLakPalyazat", "ID", SzukitoControlMaster.DsMaster, this.IsPostBack, this.ImageButtonReturn);
 
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                // Stores the field rather than the property, which on the first request is the
                // empty pair created by Clear().
                Store.storeLocalParams<Common.AltalanosEGyesites.Datas>(this.Page, "BerLakPalyazat", MyMasterPage.getModulID().ToString(),     adatok);
                // Kept in Store so refreshMaster and SetVisiblePlusFelt can look up a GroupID on
                // postbacks without querying again.
                Store.storeLocalParamsWithPars<DataTable>(this.Page, null, MyMasterPage.getModulID().ToString(), Jogosultsag, new string[] { "BerLakJogcimGroup" });

            }
            
            //////////////////////////////
            //Events
            //////////////////////////////
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(this.onNew);
            ImageButtonRefresh.Click += new ImageClickEventHandler(this.ImageButtonRefresh_Click);
            ImageButtonFinish.Click += new ImageClickEventHandler(this.ImageButtonFinish_Click);
            PopupUgyfel.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButton_Click);
            InputPairsButtonUgyfelIDFind.GetButton.ImageDeleteButton.Click += new ImageClickEventHandler(this.DeleteButton_Click);
            GridViewStreets.PageIndexChanging += new GridViewPageEventHandler(this.GridViewStreets_PageIndexChanging);
            // With AutoPostBack on, changing the search mode posts back at once and reaches
            // RadioButtonListFeltetel_SelectedIndexChanged.
            RadioButtonListFeltetel.AutoPostBack = true;
            RadioButtonListFeltetel.SelectedIndexChanged += new EventHandler(RadioButtonListFeltetel_SelectedIndexChanged);

            PopupLakasok.myInit(InputPairsButtonLakasID.GetButton, "BerLakLakasok", InputPairsButtonLakasID.GetPairs, null, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // Picking a flat in the popup reloads that flat's details and open jobs.
            PopupLakasok.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButtonBerLakLakasok_Click);
            PopupUgyfel.myInit(InputPairsButtonUgyfelIDFind.GetButton, "SzeUgyfel", InputPairsButtonUgyfelIDFind.GetPairs, null, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });


            //////////////////////////////
            //Plusz mezők kezelése
            //////////////////////////////

            Control[] handleControls = new Control[] { GraphicalCheckBoxNemElbiralt };
            MyMasterControl.addPlusControls(handleControls, SzukitoControlMaster.PanelSzukitomezok, false, true);
            MyMasterControl.addEventVisiblePluss(null, null);
            
            if (!IsPostBack)
            {
                // The new-data panel is always hidden in read-only use. Otherwise it follows the
                // visibility of the master control's edit button.
                PanelNewData.Visible = KSZH_Future.IsReadOnlyUse(Page)? false : MyMasterControl.ButtonEditVisible;
            }

            //////////////////////
            //Lekérdezések
            //////////////////////
            if (!IsPostBack) refresh();
        }

        /// <summary>
        /// Returns an extra WHERE fragment for the master grid, or "" when the checkbox is off. The
        /// subquery refers to BP.ID, so it only works inside a query that defines the alias BP.
        /// </summary>
        private string plusWhere()
        {
            string where_IKSZ_Plus = "";
            // A record is excluded when any of its BerLakBerbeAdas rows has state E, L or M. A
            // NULL state is mapped to 'Q', so rows without a state never exclude a record.
            if (GraphicalCheckBoxNemElbiralt.Checked)
                where_IKSZ_Plus += " NOT EXISTS ( SELECT 1 FROM BerLakBerbeAdas BA WHERE PalyazatID=BP.ID AND ISNULL(BA.EljarasAllapot,'Q') IN ('E','L','M') )";
            return where_IKSZ_Plus;
        }

        /// <summary>
        ///  Egy pályázat rekord kiválasztása a gridből,
        ///  a lakás adatainak és az ügyféllistáknak a frissítése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            // One connection is shared by the three loads below. refreshDetail runs after
            // refreshMaster so that Adatok.Streets already holds the fresh candidates when repair
            // is called.
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                
                loadLakasAdat(con);
                
                PanelPeopleMain.Visible = true;
                // Resetting the mode to 0 and clearing both search inputs makes refreshMaster
                // build its client query with no name or date. The name fragment is then " AND
                // 1=1", and Substring(5) turns it into "1=1".
                RadioButtonListFeltetel.SelectedIndex = 0;
                SetVisiblePlusFelt();
                InputDateSzulIdoFind.Text = "";
                InputPairsButtonUgyfelIDFind.GetPairs.resetData();

                refreshMaster(con);
                refreshDetail(con);
            }
        }

        /// <summary>
        /// Prepares the form for a new record. The clerk stored for this module is preselected.
        /// </summary>
        private void onNew(object sender, EventArgs e)
        {
            LabelButtonBerloJobs.Text = "";
            string ugyintezo = Store.getUgyintezo<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            if (!String.IsNullOrEmpty(ugyintezo))
            {
                try
                {
                    // Any exception from assigning the stored value is swallowed, so a stale or
                    // unknown clerk ID does not stop the new-record flow.
                    this.InputDropDownUgyintezoID.Value = ugyintezo;
                }
                catch (Exception)
                { }
            }

            // A record that has no ID yet cannot have clients, so the client panel is hidden.
            PanelPeopleMain.Visible = false;
        }

        private void BrowseButtonBerLakLakasok_Click(object sender, ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                loadLakasAdat(con);
            }
        }

        /// <summary>
        /// Fills the flat's fields, the base fee and, for new records, the computed amount, then
        /// lists the flat's unfinished jobs. Nothing happens when no flat ID is chosen. IdValue is
        /// called before the try block, so its parse errors are not caught here.
        /// </summary>
        private void loadLakasAdat(System.Data.SqlClient.SqlConnection con)
        {
            LabelButtonBerloJobs.Text = "";

            if (InputPairsButtonLakasID.TextId.Length > 0)
            {
                // Builds the room count with half rooms added. For example, Szobaszam 2 with
                // FelSzobaSzam 1 gives "2 + 1 fél", and a NULL or 0 half-room count gives just
                // "2".
                string select = String.Format(@"SELECT 
                      CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName
                      , CAST(Szobaszam AS VARCHAR(1))+
                          CASE WHEN FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                      ,CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                      , Komfortfokozat                                
                      , AllapotID   
                      , Aktivitas
                      , BO.Megnevezes AS Ovezet
                  FROM BerLakLakasok BL 
                  LEFT OUTER JOIN BerlakOvezet BO ON BL.OvezetID=BO.ID
                  WHERE BL.ID={0}"
                  , IdValue(InputPairsButtonLakasID.TextId));

                try
                {
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, select);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        this.InputTextSimpleSzobaszam.Text = dt.Rows[0]["Szobaszam"].ToString();
                        this.InputTextSimpleAlapterulet.Text = dt.Rows[0]["Alapterulet"].ToString();
                        this.InputDropDownKomfortfokozat.Value = dt.Rows[0]["Komfortfokozat"].ToString();
                        this.InputDropDownAllapotID.Value = dt.Rows[0]["AllapotID"].ToString();
                        this.InputTextSimpleOvezet.Text = dt.Rows[0]["Ovezet"].ToString();
                    }

                    // An index of 0 counts as no selection. The fee is looked up only when both a
                    // Jogcim and a comfort level are chosen.
                    if (InputDropDownJogcimID.SelectedIndex > 0 && InputDropDownKomfortfokozat.SelectedIndex > 0)
                    {
                        select = String.Format(@"SELECT Osszeg FROM BerLakJogcimBesor WHERE JogcimID={0} AND KomfortID={1}"
                        , IdValue(InputDropDownJogcimID.Value)
                      , IdValue(InputDropDownKomfortfokozat.Value));
                        dt = DBFuncs.getValueFromSqlCon<DataTable>(con, select);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            this.InputTextSimpleAlapDij.Text = dt.Rows[0][0].ToString();
                        }

                    }

                    try
                    {
                        // The amount is computed only when no master record is selected, that is,
                        // for new data. For example, a fee of 500 and an area of 48 give 24000.
                        // Text with a fraction, such as 48.5, makes Convert.ToInt32 throw, and the
                        // inner catch reports this without skipping the job list below.
                        if (MyMasterControl.getSelectedID() == null && InputTextSimpleAlapDij.Text.Length > 0 && InputTextSimpleAlapterulet.Text.Length > 0)
                            this.InputTextSzamoltOsszeg.Text = (Convert.ToInt32(InputTextSimpleAlapDij.Text) * Convert.ToInt32(InputTextSimpleAlapterulet.Text)).ToString();
                    }
                    catch (Exception hiba)
                    {
                        // Admins also see the exception message on a new line. Other users get
                        // only the generic text.
                        string hibaOut = MyMasterPage.IsAdmin ? string.Format("{0}{1}", System.Environment.NewLine, hiba.Message) : "";
                        MyMasterPage.setLBLMessage(string.Format("{0}{1}", "A művelet közben hiba történt!", hibaOut), false);
                    }

                    // Lists the flat's jobs that are not done and were recorded before the date in
                    // InputDateLejaratDatum. Single quotes are doubled so the date text stays
                    // inside the SQL literal.
                    if (InputPairsButtonLakasID.TextId.Length > 0)
                    {
                        select = String.Format(@"SELECT 
                            CASE WHEN Hivatal=1 THEN 'Hivatal' ELSE 'Bérlő' END AS Felelos
                            , RogzitesDatuma
                            , Megnevezes         
                            , Koltseg
                          FROM BerLakJob BL WHERE LakasID={0} AND Elvegezve IS NULL AND RogzitesDatuma<'{1}'"
                          , IdValue(InputPairsButtonLakasID.TextId), InputDateLejaratDatum.Text.Replace("'", "''"));
                        dt = DBFuncs.getValueFromSqlCon<DataTable>(con, select);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string strJob = "";
                            foreach (DataRow row in dt.Rows)
                            {
                                // Each job becomes one line of the form "{Felelos} -
                                // {name}({date}), Költség: {cost} Ft". Jobs whose Felelos is Bérlő
                                // are wrapped in red. The name is HTML-encoded because a Literal
                                // renders its text as raw HTML. A missing cost is shown as "?".
                                strJob += string.Format(@"<br/>{3}{0} - {2}({1}){4}, Költség: {5} Ft"
                                , row[0].ToString()
                                , row[1].ToString().ToDateFormat()
                                , Server.HtmlEncode(row[2].ToString())
                                , row[0].ToString().Equals("Bérlő") ? "<font style='color:Red'>" : ""
                                , row[0].ToString().Equals("Bérlő") ? "</font>" : ""
                                , row["Koltseg"].ToString().Length > 0 ? row["Koltseg"].ToString().SeparateNumber() : "?");
                            }

                            LabelButtonBerloJobs.Text = string.Format(@"<b>Elvégzendő munkák: </b> <div style='margin-left: 10px;'>{0}</div>", strJob);
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    // Catches query failures as well as errors from filling the controls, and
                    // reports them as a failed flat load. Admins also see the exception message.
                    MyMasterPage.setLBLMessage(String.Format("A bérlakás adatainak betöltése nem sikerült! {0}"
                    , MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""), false);
                }

            }           
        }

        /// <summary>
        /// Runs only on the first request, before the dropdowns are loaded. It replaces adatok with
        /// empty tables.
        /// </summary>
        private void dataSourceCharge()
        {
            //DataSource charge
            Clear();
        }

        /// <summary>
        /// Parses the text as a long with invariant culture and prints it again, so only plain
        /// integer text is put into the SQL strings. For example, " 0042 " becomes "42". Empty,
        /// non-numeric or out-of-range text throws to the caller.
        /// </summary>
        private static string IdValue(string value)
        {
            return long.Parse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Loads the option lists for comfort level, state, entitlement, Jogcim and clerk. It also
        /// caches the current user's DolgozoID as the default clerk.
        /// </summary>
        private void dataSourceCharge(System.Data.SqlClient.SqlConnection con)
        {
            //DataSource charge
            DataTable table =  DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT MEGNEVEZES,ID FROM SzeHaztartasKomfort ORDER BY MEGNEVEZES");
            this.InputDropDownKomfortfokozat.loadFromDataTable(table, true, "");

            DataTable table1 = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT MEGNEVEZES,ID FROM BerLakAllapot ORDER BY MEGNEVEZES"));
            this.InputDropDownAllapotID.loadFromDataTable(table1, true, "");

            Jogosultsag = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID,BJ.GroupID
                    FROM BerLakJogosultsag BJ
                    WHERE BJ.Aktiv=1 AND Tipus=0 ORDER BY BJ.ID"));
            // When active type-0 rows exist, the entitlement dropdown is shown and required.
            // Otherwise it is hidden, and ImageButtonFinish_Click then leaves JogosultsagID out of
            // its inserts.
            if (Jogosultsag != null && Jogosultsag.Rows.Count > 0)
            {
                InputDropDownJogosultsagID.Visible =  InputDropDownJogosultsagID.Required = true;
                this.InputDropDownJogosultsagID.Kotelezo = 1;
                this.InputDropDownJogosultsagID.loadFromDataTable(Jogosultsag, true, "");
            }
            else
            {
                InputDropDownJogosultsagID.Visible = InputDropDownJogosultsagID.Required = false;
                this.InputDropDownJogosultsagID.Kotelezo = 0;
            }

            DataTable table2 = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID
                    FROM BerLakJogcim BJ
                    WHERE BJ.Aktiv=1 ORDER BY Sorrend"));

            this.InputDropDownJogcimID.loadFromDataTable(table2, true, "");

            // Lists active type-1 workers. Admins pass 1, so 1={1} matches every row. Other users
            // see only workers with no user ID, or whose user's module mask contains this module's
            // bit. For example, with bit 4, Modul 6 matches (6&4=4) and Modul 3 does not (3&4=0).
            DataTable table13 = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev",
                          WebIKSZ.GetModulBit(), MyMasterPage.IsAdmin ? "1" : "0"));
            this.InputDropDownUgyintezoID.loadFromDataTable(table13, true, "");

            // When no clerk is stored yet, the current user's DolgozoID is looked up and stored,
            // so onNew can preselect it later.
            string ugyintezo = Store.getUgyintezo<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            if (String.IsNullOrEmpty(ugyintezo))
            {
                table13 = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + MyMasterPage.getUser());
                if (table13 != null && table13.Rows.Count > 0)
                {
                    ugyintezo = table13.Rows[0][0].ToString();
                    Store.storeUgyintezo<string>(this.Page, null, MyMasterPage.getModulID().ToString(), ugyintezo);
                }
            }
        }


        private void initPanel()
        {
            DesignFunctions.setPanelColor(PanelStreets, true);
            DesignFunctions.setPanelColor(PanelSelectedStreet, true);
            DesignFunctions.setPanelColor(PanelMessage1, true);
            DesignFunctions.setPanelColor(PanelMessage2, true);
            DesignFunctions.setPanelColor(PanelMessage3, true);
        }

        /// <summary>
        /// Colours both grids and adds each select column only if the grid does not already have
        /// one. The handlers are attached again on every request.
        /// </summary>
        private void initGridView()
        {
            DesignFunctions.setGridColor(GridViewStreets);
            DesignFunctions.setGridColor(GridViewSelectedStreet);

            if (!kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewStreets))
            {
                initStreetsGridView();
            }

            if (!kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedStreet))
            {
                initSelectedStreetGridView();
            }

            GridViewStreets.SelectedIndexChanged += new EventHandler(GridViewStreets_SelectedIndexChanged);
            GridViewSelectedStreet.SelectedIndexChanged += new EventHandler(GridViewSelectedStreet_SelectedIndexChanged);
        }

        private void initStreetsGridView()
        {
            // Appends an image select column to the candidate grid. Selecting a row with it moves
            // that client into the linked list.
            CommandField myCommandField = new CommandField();
            myCommandField.ShowSelectButton = true;
            myCommandField.ButtonType = ButtonType.Image;
            myCommandField.SelectImageUrl = WebIKSZ.IMG_MOVE_RIGHT_24;
            myCommandField.HeaderText = "Hozzá-<br/>adás";
            myCommandField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            myCommandField.UpdateText = "";
            myCommandField.CancelText = "";
            myCommandField.Visible = true;
            myCommandField.ItemStyle.Width = Unit.Pixel(30);

            GridViewStreets.Columns.Add(myCommandField);

            GridViewStreets.SelectedRowStyle.BackColor = System.Drawing.Color.FromName("#91A8C0");
            GridViewStreets.SelectedRowStyle.Font.Bold = true;
            GridViewStreets.SelectedRowStyle.ForeColor = System.Drawing.Color.FromName("#FFCC00");

        }

        private void initSelectedStreetGridView()
        {
            CommandField myCommandField = new CommandField();
            myCommandField.ShowSelectButton = true;
            myCommandField.ButtonType = ButtonType.Image;
            myCommandField.SelectImageUrl = WebIKSZ.IMG_MOVE_LEFT_24;
            myCommandField.HeaderText = "Vissza-<br/>vonás";
            myCommandField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            myCommandField.UpdateText = "";
            myCommandField.CancelText = "";
            myCommandField.Visible = true;
            myCommandField.ItemStyle.Width = Unit.Pixel(30);
            // The column for removing a linked client goes first, at index 0, unlike the candidate
            // grid's column, which is appended at the end.
            GridViewSelectedStreet.Columns.Insert(0, myCommandField);
        }

        /// <summary>
        /// Moves one candidate into the linked list, taking the income typed into that row's
        /// TextBoxJovedelem.
        /// </summary>
        private void GridViewStreets_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string id = GridViewStreets.SelectedValue.ToString();

            TextBox tb = (TextBox)GridViewStreets.SelectedRow.FindControl("TextBoxJovedelem");
            // An empty income box counts as 0. Non-numeric text, or a value outside the int range,
            // is reported and the applicant is not moved.
            int intJovedelem = 0;
            if (tb.Text.Length > 0 && !int.TryParse(tb.Text.Trim(), out intJovedelem))
            {
                MyMasterPage.setLBLMessage("A megadott jövedelem nem érvényes egész szám!", false);
                return;
            }
            // The value is widened to double before it is written to the row's Jovedelem column.
            double DblJovedelem = intJovedelem;

            // When getSelectedRow finds a row for this ID, the income is written before move(id)
            // is called.
            DataRow selectedRow = Adatok.getSelectedRow(id);
            if (selectedRow != null)
            {
                selectedRow["Jovedelem"] = DblJovedelem;
            }            
            Adatok.move(id);
            // The changed Datas is stored before rebinding, so the next postback's getter sees the
            // move.
            Store.storeLocalParams<Common.AltalanosEGyesites.Datas>(this.Page, "BerLakPalyazat", MyMasterPage.getModulID().ToString(), Adatok);
            refresh();
        }

        /// <summary>
        /// The reverse of the candidate selection: it moves the linked client with this ID back,
        /// stores the change and rebinds both grids.
        /// </summary>
        private void GridViewSelectedStreet_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string id = GridViewSelectedStreet.SelectedValue.ToString();
            Adatok.move_undo(id);
            Store.storeLocalParams<Common.AltalanosEGyesites.Datas>(this.Page, "BerLakPalyazat", MyMasterPage.getModulID().ToString(), Adatok);
            refresh();
        }

        /// <summary>
        /// The grid's DataSource is not kept across postbacks, so the filtered candidate data is
        /// bound again before the new page index is applied. The selection is cleared so no row on
        /// the new page looks chosen.
        /// </summary>
        private void GridViewStreets_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            refresh(Adatok.Streets, GridViewStreets, true, Adatok.Selected_streets);
            GridViewStreets.PageIndex = e.NewPageIndex;
            GridViewStreets.SelectedIndex = -1;
            GridViewStreets.DataBind();
        }

        /// <summary>
        /// Clears the name and birth-date search inputs, then runs the client search again.
        /// </summary>
        private void DeleteButton_Click(object sender, ImageClickEventArgs e)
        {
            InputDateSzulIdoFind.Text = InputPairsButtonUgyfelIDFind.Text = "";
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                refreshMaster(con);
            }
        }

        /// <summary>
        /// Running the search after the client popup's OK applies the newly chosen client as a
        /// filter.
        /// </summary>
        private void BrowseButton_Click(object sender, ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                refreshMaster(con);
            }
        }

        private void ImageButtonRefresh_Click(object sender, ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                refreshMaster(con);
            }
        }

        /// <summary>
        /// Turns Selected_streets into one SQL batch. With no linked clients, every unprocessed row
        /// (EljarasAllapot NULL) of the record is deleted. With linked clients, a flat, a Jogcim
        /// and a clerk must all be chosen; if any is missing, execStr stays empty and nothing runs
        /// or is reported.
        /// </summary>
        private void ImageButtonFinish_Click(object sender, ImageClickEventArgs e)
        {
            if (Adatok == null)
            { return; }

            string execStr = "";

            if (Adatok.Selected_streets == null || Adatok.Selected_streets.Rows.Count == 0)
            {
                execStr = string.Format("DELETE BerLakBerbeAdas WHERE PalyazatID={0} AND EljarasAllapot IS NULL",
                                MyMasterControl.getSelectedID());
            }
            else if (InputPairsButtonLakasID.TextId.Length > 0 && InputDropDownJogcimID.SelectedIndex > 0 && InputDropDownUgyintezoID.SelectedIndex > 0)
            {
                string where = "";
                string ugpIdValue = "";
                string jovedelem = "";
                string updateStr = "";
                string jogosultsagInField = "";
                string jogosultsagInValue = "";

                // The optional JogosultsagID is added to both the column list ({7}) and the value
                // list ({8}) of every insert, so the two always line up.
                if (InputDropDownJogosultsagID.Visible && InputDropDownJogosultsagID.SelectedIndex > 0)
                {
                    jogosultsagInField = ",JogosultsagID";
                    jogosultsagInValue = String.Format(",{0}", IdValue(InputDropDownJogosultsagID.Value));
                }

                foreach (DataRow row in Adatok.Selected_streets.Rows)
                {
                    where += string.Format(",{0}", row["ID"].ToString());
                    ugpIdValue = string.Format("{0}", row["ID"].ToString());
                    jovedelem = string.Format("{0}", row["Jovedelem"].ToString());
                    // Each client gets an INSERT...SELECT whose WHERE clause skips clients already
                    // linked to this record, so pressing Finish again adds no duplicates.
                    updateStr += String.Format(@"INSERT INTO BerLakBerbeAdas (UgyfelID,PalyazatID,LakasID,JogcimID,UgyintezoID,RogzitoID,Jovedelem{7})
                      SELECT {1},{0},{2},{3},{4},{5},{6}{8}
                      WHERE {1} NOT IN (SELECT UgyfelID FROM BerLakBerbeAdas WHERE PalyazatID={0} AND UgyfelID IN ({1}));"
                    , MyMasterControl.getSelectedID()
                    , ugpIdValue
                    , IdValue(InputPairsButtonLakasID.TextId)
                    , IdValue(InputDropDownJogcimID.Value)
                    , IdValue(InputDropDownUgyintezoID.Value)
                    , MyMasterPage.getUser()
                    , row["Jovedelem"].ToString()
                    , jogosultsagInField, jogosultsagInValue);
                }

                if (where.Length > 0)
                {
                    // The delete comes first in the batch. For clients 11 and 12, where is
                    // ",11,12", which is trimmed to "11,12". Unprocessed rows for any other client
                    // are removed, and then the inserts add whichever of 11 and 12 are missing.
                    execStr = String.Format("DELETE BerLakBerbeAdas WHERE PalyazatID={0} AND UgyfelID NOT IN ({1}) AND EljarasAllapot IS NULL;"
                    , MyMasterControl.getSelectedID()
                    , where.TrimStart(','))
                    + updateStr;
                }
            }

            if (execStr.Length > 0)
            {
                try
                {
                    using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(System.Data.ConnectionState.Open))
                        {
                            con.Open();
                        }
                        DBFuncs.execSqlcon(con, execStr, Page);
                    }

                    // These run only if the batch did not throw. Any exception goes to
                    // SetExceptionLabel instead.
                    MyMasterControl.Cancel(false,true);

                    MyMasterPage.setLBLMessage("Az ügyfelek pályázathoz rendelése elkészült!", false);
                }
                catch (Exception hiba)
                {
                    MyMasterPage.SetExceptionLabel(hiba);
                }
            }
        }

        /// <summary>
        /// Reloads Adatok.Streets, the candidate clients. Mode 0 searches clients by ID, or else by
        /// name prefix and birth date. The other mode lists applicants from the request group
        /// linked to the chosen Jogcim.
        /// </summary>
        private void refreshMaster(System.Data.SqlClient.SqlConnection con)
        {
            string selectStr = "1=1";
            string select = "";

            if (RadioButtonListFeltetel.SelectedIndex == 0)
            {
                // A chosen client ID takes priority and gives an exact match. Otherwise, a name
                // "Kis" plus a date gives " AND UgyfelNev LIKE 'Kis%' AND SzulIdo = '…'", and
                // Substring(5) removes the leading " AND ".
                if (InputPairsButtonUgyfelIDFind.TextId.Length > 0)
                {
                    selectStr = string.Format(" UgyfelID = {0}"
                              , IdValue(InputPairsButtonUgyfelIDFind.TextId));
                }
                else
                {
                    string name = " AND 1=1";
                    if (this.InputPairsButtonUgyfelIDFind.Text.Length > 0) name = string.Format(" AND UgyfelNev LIKE '{0}%'", InputPairsButtonUgyfelIDFind.Text.Replace("'", "''"));
                    if (this.InputDateSzulIdoFind.Text.Length > 0) name += string.Format(" AND SzulIdo = '{0}'", InputDateSzulIdoFind.Text.Replace("'", "''"));
                    selectStr = name.Substring(5);
                }

                // Returns at most 300 rows. BoolN marks clients with a running lease: a state
                // other than N and an end date after now, where a NULL end counts as 2900.12.31.
                // In this mode Jovedelem starts at 0.
                select = string.Format(@"
                SELECT TOP 300 UgyfelID AS ID,UgyfelNev AS Nev,SzulIdo AS PlusN
                    ,CAST (CASE WHEN exists(
	                    SELECT 1 FROM BerLakBerbeAdas BA
	                    WHERE BA.UgyfelID=u.UGYfelID AND ISNULL(BA.EljarasAllapot,'N')!='N' AND GETDATE()< ISNULL(BerlesVege,'2900.12.31') )
                        THEN 1 ELSE 0 END AS BIT) AS BoolN
                    ,0 AS Jovedelem
                FROM szeugyfel u
                WHERE {0}
                ORDER BY Nev,PlusN", selectStr);
            }
            else
            {
                DataTable jogcimGroup = Store.getLocalParamsWithPars<DataTable>(this.Page, null, MyMasterPage.getModulID().ToString(), new string[] { "BerLakJogcimGroup" });
                // Finds the stored row whose ID equals the Jogcim dropdown value and uses its
                // GroupID. Only requests that are not withdrawn, not moved in and not rejected are
                // listed, and income comes from EgyFoJov.
                var selected = jogcimGroup.AsEnumerable().Where<DataRow>(item => item["ID"].ToString().Equals(InputDropDownJogcimID.Value));
                if (selected != null && selected.Count() > 0)
                {
                    select = string.Format(@"SELECT IG.UgyfelID AS ID,UgyfelNev AS Nev,SzulIdo AS PlusN 
                        ,CAST (CASE WHEN exists(
	                            SELECT 1 FROM BerLakBerbeAdas BA
	                            WHERE BA.UgyfelID=IG.UGYfelID AND ISNULL(BA.EljarasAllapot,'N')!='N' AND GETDATE()< ISNULL(BerlesVege,'2900.12.31') )
                                THEN 1 ELSE 0 END AS BIT) AS BoolN
                        ,CAST(EgyFoJov AS INT) AS Jovedelem
                        FROM BerLakIgenyles IL
                        LEFT OUTER JOIN BerLakIgenylo IG ON IG.IgenylesID=Il.ID
                        LEFT OUTER JOIN SzeUgyfel UG ON IG.UgyfelID=UG.UgyfelID
                        WHERE IL.GroupID={0} AND IG.UgyfelID IS NOT NULL AND Visszavonta=0 AND Bekoltozott=0 AND Elutasitva=0
                        ORDER BY Nev,PlusN", selected.First<DataRow>()["GroupID"].ToString());
                }                        
            }
            
            // When no query was built, because no row matched the Jogcim, the previous candidates
            // stay in Streets.
            if (select.Length > 0)
            {
                DataTable tables = DBFuncs.getValueFromSqlCon<DataTable>(con, select, null, null, null, MyMasterPage.TextAdmin);
                Adatok.Streets = tables;
                Store.storeLocalParams<Common.AltalanosEGyesites.Datas>(this.Page, "BerLakPalyazat", MyMasterPage.getModulID().ToString(), Adatok);
            }

            refresh();
        }

        /// <summary>
        /// Loads the clients already linked to the selected record. If any has state 'E', the
        /// client panel is locked.
        /// </summary>
        private void refreshDetail(System.Data.SqlClient.SqlConnection con)
        {
            string select = string.Format(@"SELECT TOP 300 BA.UgyfelID AS ID,UgyfelNev AS Nev,SzulIdo AS PlusN, CAST( CASE WHEN EljarasAllapot='E' THEN 1 ELSE 0 END AS BIT) AS BoolN
                        ,CAST(Jovedelem AS INT) AS Jovedelem
                    FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN szeugyfel U ON BA.UgyfelID=u.UGYfelID
                    WHERE PalyazatID={0}
                    ORDER BY Nev,PlusN", MyMasterControl.getSelectedID());

            DataTable tables = DBFuncs.getValueFromSqlCon<DataTable>(con, select, null, null, null, MyMasterPage.TextAdmin);
            if (tables != null && tables.Rows.Count > 0)
            {
                // switcher is true when at least one linked client has state 'E'. In that case
                // EnabledPeopleMain is set to false below.
                var Bool6 = tables.AsEnumerable().Where<DataRow>(item => Convert.ToBoolean(item["BoolN"]));
                bool switcher = Bool6 != null && Bool6.Count() > 0;

                foreach (DataRow row in tables.Rows)
                {
                    // Every linked row's BoolN is set to true, whatever its stored state.
                    row["BoolN"] = switcher || true;
                }

                Adatok.Selected_streets = tables;
                Adatok.repair(Adatok.Selected_streets, Adatok.Streets);
                EnabledPeopleMain = !switcher;
            }
            else
            {
                // When nothing is linked, the existing table is emptied rather than replaced, so
                // its columns stay in place for refresh().
                Adatok.Selected_streets.Clear();
                EnabledPeopleMain = true;
            }

            Store.storeLocalParams<Common.AltalanosEGyesites.Datas>(this.Page, "BerLakPalyazat", MyMasterPage.getModulID().ToString(), Adatok);
            refresh();
        }

        /// <summary>
        /// Rebinds both grids. Clients already present in Selected_streets are left out of the
        /// candidate grid.
        /// </summary>
        private void refresh()
        {
            if (Adatok != null)
            {
                refresh(Adatok.Streets, GridViewStreets, true, Adatok.Selected_streets);
                refresh(Adatok.Selected_streets, GridViewSelectedStreet);
            }
        }

        /// <summary>
        /// Handling view refresh by corresponding data
        /// </summary>
        /// <param name="target"></param>
        /// <param name="view"></param>
        private void refresh(DataTable target, GridView view, bool cond = false, DataTable selectedTable = null)
        {
            // DataSourceID is cleared first, because a GridView throws when both DataSourceID and
            // DataSource are set.
            view.DataSourceID = "";
            if (target == null || target.Rows.Count == 0)
            {
                view.DataSource = null;
                view.SelectedIndex = -1;
                view.DataSource = null;
                view.DataBind();
            }
            else
            {
                DataTable dataSourceToView;
                if (selectedTable != null && selectedTable.Rows.Count > 0)
                {
                    // Field<int> requires ID to be a non-null int column, as defined in Clear(),
                    // or this throws.
                    List<int> liProductIds = selectedTable.AsEnumerable().Select(item => item.Field<int>("ID")).ToList();

                    var MyResult = target.AsEnumerable().Where<DataRow>(row => { return !liProductIds.Contains(row.Field<int>("ID")); });
                    // CopyToDataTable throws on an empty sequence. The else branch copies the
                    // schema and clears it, so the grid still gets the right columns.
                    if (MyResult != null && MyResult.Count() > 0)
                        dataSourceToView = MyResult.Take(300).CopyToDataTable();
                    else
                    {
                        dataSourceToView = target.Copy();
                        dataSourceToView.Clear();
                    }
                }
                else
                {
                    dataSourceToView = target;
                }

                DataView myDataView = dataSourceToView.DefaultView;
                // Sorts ascending by the second column, which is Nev in every query on this page.
                myDataView.Sort = String.Format("{0} ASC", target.Columns[1].ColumnName);
                view.DataSource = myDataView;
                view.SelectedIndex = -1;
                view.DataBind();
            }
        }

        /// <summary>
        ///  Data Source nullázás
        /// </summary>
        private void Clear()
        {
            // Creates the shared schema (ID, Nev, PlusN, BoolN, Jovedelem) for both tables. The
            // linked-clients table starts as an empty copy of it.
            this.GridViewStreets.DataSourceID = "";
            this.GridViewSelectedStreet.DataSourceID = "";

            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(Int32));
            table.Columns.Add("Nev", typeof(String));
            table.Columns.Add("PlusN", typeof(DateTime));
            table.Columns.Add("BoolN", typeof(bool));
            table.Columns.Add("Jovedelem", typeof(int));
            DataTable table2 = table == null ? null : table.Copy();
            if (table2 != null)
            {
                table2.Clear();
                this.adatok = new Common.AltalanosEGyesites.Datas(table, table2);
            }
        }

        /// <summary>
        /// The search query runs before SetVisiblePlusFelt, so the grid shows results for the new
        /// mode before the inputs are shown or hidden.
        /// </summary>
        private void RadioButtonListFeltetel_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                refreshMaster(con);
            }
            SetVisiblePlusFelt();
        }

        /// <summary>
        /// The search inputs are visible only in mode 0. In that mode the mode switch is enabled
        /// only when the chosen Jogcim's row has a non-empty GroupID. Nothing changes when no row
        /// matches.
        /// </summary>
        private void SetVisiblePlusFelt()
        {
            RadioButtonListFeltetel.Visible = true;
            bool visible = RadioButtonListFeltetel.SelectedIndex == 0;
            InputPairsButtonUgyfelIDFind.Visible = InputDateSzulIdoFind.Visible = ImageButtonRefresh.Visible = LabelButtonRefresh.Visible = visible;

            if (RadioButtonListFeltetel.SelectedIndex == 0)
            {
                DataTable jogcimGroup = Store.getLocalParamsWithPars<DataTable>(this.Page, null, MyMasterPage.getModulID().ToString(), new string[] { "BerLakJogcimGroup" });
                
                if (jogcimGroup != null)
                {
                    var selected = jogcimGroup.AsEnumerable().Where<DataRow>(item => item["ID"].ToString().Equals(InputDropDownJogcimID.Value));
                    if (selected != null && selected.Count() > 0)
                    {
                        RadioButtonListFeltetel.Enabled = selected.First<DataRow>()["GroupID"].ToString().Length > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only switch. When false it disables the panel and the client buttons, uses
        /// colourless icons and shows the notice that decided applications cannot be changed.
        /// </summary>
        public bool EnabledPeopleMain
        {
            set
            {
                PanelPeopleMain.Enabled = value;
                this.InputPairsButtonUgyfelIDFind.EnabledButtons = value;
                if (value == true)
                {
                    ImageButtonRefresh.ImageUrl = "~/images_elemek/LORMETEC_REFRESH_36_36.png";
                    ImageButtonFinish.ImageUrl = "~/images_elemek/LORMETEC_POPUP_OK_36_36.png";
                    LabelSubCaption.Text = "";
                }
                else
                {
                    ImageButtonRefresh.ImageUrl = "~/images_elemek/LORMETEC_REFRESH_COLORLESS_36_36.png";
                    ImageButtonFinish.ImageUrl = "~/images_elemek/LORMETEC_POPUP_OK_COLORLESS_36_36.png";
                    LabelSubCaption.Text = "Az elbírált pályázatok ügyfélköre nem módosítható!!<br/><br/>";
                }
            }
        }
    }
}
