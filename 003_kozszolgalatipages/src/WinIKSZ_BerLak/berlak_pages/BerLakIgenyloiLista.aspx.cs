/*
 * Drives a master/detail page. The master grid lists BerLakIgenyles records, and the detail grid
 * edits the BerLakIgenylo rows under the selected one, with ticked benefits kept in
 * BerLakIgenyloPlusz. On the first request Page_Load fills the dropdowns and loads the active
 * point tables, then stores them in ServerVariables.Store under the module ID so that InitElonyok
 * and BTNCalc_Click can read them on later postbacks without a query. The GroupID cell of the
 * chosen master row controls all group-specific behaviour: which detail fields show, which benefit
 * checkboxes bind, how the score is summed, and which export query and column layout are used.
 * Saving runs checkDetail, then BeforeSave, then the detail control's Post or Edit.
 */
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ExcelFunctions;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using static Fuggvenyek.Control_Functions;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerLakIgenyloiLista : System.Web.UI.Page
    {
        /// <summary>
        /// Room-count choices in half-room steps from 1 to 5. Value and text are the same string,
        /// so checkDetail can turn the chosen minimum and maximum into doubles and compare them,
        /// for example 2.5 against 3.
        /// </summary>
        public static readonly string[,] Szobaszam = new string[,]
        {
            { "1", "1" },
            { "1.5", "1.5" },
            { "2", "2" },
            { "2.5", "2.5" },
            { "3", "3" },
            { "3.5", "3.5" },
            { "4", "4" },
            { "4.5", "4.5" },
            { "5", "5" }
        };     
        public static readonly string[,] JogcimBesorolas = new string[,]
        {
            { "A", "A" },
            { "B", "B" },
            { "C", "C" },
            { "D", "D" },
            { "E", "E" },
            { "F", "F" },
            { "G", "G" },
            { "H", "H" },
            { "I", "I" }
        };

        /// <summary>
        /// Fetched again in every Page_Load, because a page instance lives for one request only, so
        /// these references are never carried over from an earlier postback.
        /// </summary>
        private MasterAndDetail MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// Controller of the detail grid; its Post, Edit, New and Select handling is partly
        /// replaced by the handlers wired in Page_Load.
        /// </summary>
        private MasterControl MyDetailControl;

        /// <summary>
        /// Point tables loaded by dataSourceCharge(con). A new page instance starts with them null,
        /// so they are filled, and then stored by Page_Load, only on the first request; postbacks
        /// read the stored copies instead.
        /// </summary>
        private DataTable elonyok = null;
        private DataTable jovedelemPont = null;
        private DataTable GyermekPont = null;

        /// <summary>
        /// Runs on every request, first load and postback alike, so every handler wiring below is
        /// repeated each time; ASP.NET forgets dynamically attached handlers between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Init 
            // ----
            MyMasterPage = (MasterAndDetail)this.Page.Master;

            // Both grid controllers are needed before any handler below is attached to their
            // buttons.
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            MyMasterPage.PermissionHandler = true;

            // Static dropdown lists and database-backed lists are filled once; on postbacks the
            // controls keep their items through view state.
            if (!IsPostBack)
            {
                dataSourceCharge();
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();
                    dataSourceCharge(con);
                }
            }

            // The master filter is rebuilt on every request from the list-type dropdown, so a
            // change of that dropdown takes effect on the next bind.
            MyMasterControl.setWhere_plusFix(SzukitoControlMaster.DsMaster, "Mind", this.DropDownListListTip.SelectedValue);

            // További metódus a btnPost és btnEdit kattintására + Gyermekek felvitelének engedélyezése és letiltása
            // Post gomb esetén a kapcsolodó gyerekek tábla mentése
            MyDetailControl.disablePostHandler();
            // The controller's default post handling is switched off first, so that OnPostDetail
            // can validate and prepare the benefit temp table before it calls Post itself.
            MyDetailControl.getPostButton().Click += new ImageClickEventHandler(OnPostDetail);

            // Edit gomb esetén az ablak mezőinek betöltése és a kapcsolodó gyerekek táblába is be kell tölteni
            MyDetailControl.disableEditHandler();
            // Same pattern as Post: OnEditDetail validates and calls BeforeSave, then triggers the
            // controller's Edit.
            MyDetailControl.getEditButton().Click += new ImageClickEventHandler(OnEditDetail);

            //A "Master" felvitelének vezérlése          
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelMain, "BerLakIgenyles", "V.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturnMaster);

            // Sets the width of the main panel after the master init has set up its content.
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelMain);

            //A "Detail" felvitelének vezérlése 12.2 Detail-Masterrel
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelDetail, "BerLakIgenylo", "ID", SzukitoControlDetail.DsMaster, this.IsPostBack, TextBoxDBOvadekIgenylesID, "IgenylesID", ImageButtonReturnDetail);

            // Each table is stored only when it was just loaded, so postbacks, where the fields
            // are null, leave the first-load copies in place. The keys are the names that
            // InitElonyok and BTNCalc_Click read back.
            if (elonyok != null)
                ServerVariables.Store.storeLocalParams<DataTable>(this.Page, "BerLakPontRendszer", MyMasterPage.getMyMasterPage().getModulID().ToString(), elonyok);
            if (jovedelemPont != null)
                ServerVariables.Store.storeLocalParams<DataTable>(this.Page, "BerLakPontJov", MyMasterPage.getMyMasterPage().getModulID().ToString(), jovedelemPont);
            if (GyermekPont != null)
                ServerVariables.Store.storeLocalParams<DataTable>(this.Page, "BerLakPontRendszerSzemelyekre", MyMasterPage.getMyMasterPage().getModulID().ToString(), GyermekPont);

            // PostBackre nem kí­vánt mûveleteket tiltjuk a frissítés miatt.
            var controlId = Fuggvenyek.Control_Functions.GetPostBackControlId(this.Page);

            // A postback from the filter buttons, the list-type dropdown or the detail find
            // buttons rebinds the master grid straight from its data source. DataSourceID is
            // cleared first because a GridView throws when both DataSourceID and DataSource are
            // set.
            if (controlId != null && (new string[] { "ButtonSzukitCancel", "ButtonSzukit", "DropDownListTartozo", SzukitoControlDetail.ButtonFind.ID, SzukitoControlDetail.ButtonFindDelete.ID })
                    .Contains(controlId.ToString()))
            {
                SzukitoControlMaster.Grid.DataSourceID = "";
                SzukitoControlMaster.Grid.DataSource = (DataView)SzukitoControlMaster.DsMaster.Select(new DataSourceSelectArguments());
                SzukitoControlMaster.Grid.DataBind();
            }

            // Detail inputs share the validation group "InsDetailData", so only that group is
            // checked when the detail is saved.
            MyDetailControl.setValidationGroup("InsDetailData");
            if (!IsPostBack)
            {   // Kodtárak megjelenésére vonatkozó méret beállí­tások
                // Size limits for the code-list panel are applied only on first load; view state
                // keeps them afterwards.
                MyMasterPage.SetControlMax(this.PanelKodtarak, null, null);
            }

            this.ButtonPrint.Click += new ImageClickEventHandler(onPrint);
            this.SzukitoControlMaster.Grid.RowEditing += new GridViewEditEventHandler(OnRowEditingMaster);
            MyDetailControl.getNewButton().Click += new ImageClickEventHandler(OnNewDetail);

            this.MyDetailControl.disableSelectHandler();
            this.SzukitoControlDetail.Grid.SelectedIndexChanged += new EventHandler(OnSelectDetail);

            // AutoPostBack makes a tick or untick post back at once, so the related date and
            // reason fields can be shown or hidden without a save.
            this.GraphicalCheckBoxVisszavonta.AutoPostBack = true;
            this.GraphicalCheckBoxVisszavonta.CheckedChanged += new EventHandler(GraphicalCheckBoxIsVisszavonas_CheckedChanged);
            this.GraphicalCheckBoxElutasitva.AutoPostBack = true;
            this.GraphicalCheckBoxElutasitva.CheckedChanged += new EventHandler(GraphicalCheckBoxIsElutasitva_CheckedChanged);

            // Links the customer picker popup to the customer ID input pair, searching SzeUgyfel
            // by u.Ugyfelid. The two panels are passed along with it.
            PopupIgenylo.myInit(InputPairsButtonUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonUgyfelID.GetPairs, "u.Ugyfelid"
                    , new Panel[] { PanelDetail, MyMasterControl.getPanelBTN() });

            Control[] buttonPlusControls = new Control[] { div_PrintButton2 };
            // Moves the print button area into the master filter panel; the extra true argument
            // sets it apart from the filter controls placed next.
            MyMasterPage.addPlusControls(buttonPlusControls, SzukitoControlMaster.PanelSzukitomezok, true);

            Control[] filterPlusControls = new Control[] { LabelTartozo, DropDownListListTip };
            MyMasterPage.addPlusControls(filterPlusControls, SzukitoControlMaster.PanelSzukitomezok);

            // Registers the visibility handling for the controls added just above.
            MyMasterPage.addEventVisiblePluss();
        }

        /// <summary>
        /// Opening a master row for editing sets which detail fields fit that row's group.
        /// </summary>
        protected void OnRowEditingMaster(object sender, EventArgs e)
        {
            SetDetailVisible();
        }

        /// <summary>
        /// Prepares a blank detail form. It defaults the applicant count to 1, rebinds the benefit
        /// list for the current group and unticks everything, and preselects the stored clerk if
        /// there is one.
        /// </summary>
        protected void OnNewDetail(object sender, EventArgs e)
        {
            this.InputTextIgenylokSzamaDetail.Text = "1";
            InitElonyok();
            ClearElonyok();
            string ugyintezoId = ServerVariables.Store.getUgyintezo<string>(this.Page, null, MyMasterPage.getMyMasterPage().getModulID().ToString());
            // Any exception from assigning the stored clerk ID, such as an ID that is not in the
            // list, is ignored, and the dropdown keeps its current choice.
            try
            {
                if (!String.IsNullOrEmpty(ugyintezoId))
                {
                    InputDropDownUgyintezoID.Value = ugyintezoId;
                }
            }
            catch (Exception ex)
            {
            }
            // Brings the date and reason fields into line with the checkbox states loaded into the
            // new form.
            GraphicalCheckBoxIsVisszavonas_CheckedChanged();
            GraphicalCheckBoxIsElutasitva_CheckedChanged();
        }

        /// <summary>
        /// Loads the clicked detail row. The checkbox list is rebound by InitElonyok before the row
        /// is loaded, because rebinding clears selections; SetElonyok then ticks the saved benefits
        /// from BerLakIgenyloPlusz.
        /// </summary>
        protected void OnSelectDetail(object sender, EventArgs e)
        {
            InitElonyok();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                    con.Open();
                // Fills PanelDetail's inputs from the selected row; the same open connection is
                // then reused by SetElonyok.
                MyDetailControl.SelectedIndex(con, new Panel[] { this.PanelDetail }, null, null, null);
                SetElonyok(con);
            }
            // The checkbox states just loaded decide whether the withdrawal and rejection fields
            // are shown.
            GraphicalCheckBoxIsVisszavonas_CheckedChanged();
            GraphicalCheckBoxIsElutasitva_CheckedChanged();

            MyMasterPage.selectedIndexChangedDetail(null);
        }

        /// <summary>
        /// Passing true to checkDetail marks the check as an update; a failed check leaves a
        /// message and skips the save.
        /// </summary>
        protected void OnEditDetail(object sender, EventArgs e)
        {
            if (!checkDetail(true))
                return;

            BeforeSave();
            MyDetailControl.Edit(true);
        }

        /// <summary>
        /// Insert path: validation first, then the benefit temp table, then Post.
        /// </summary>
        protected void OnPostDetail(object sender, EventArgs e)
        {
            if (!checkDetail(false))
                return;

            BeforeSave();
            MyDetailControl.Post(true);
        }

        /// <summary>
        /// Turns the ticked benefit checkboxes into an ID/IgenyloID/PontID table, stores it as the
        /// "TempPont" variant of "BerLakPontRendszer", and registers a temp operation so the detail
        /// save writes those rows into BerLakIgenyloPlusz keyed by IgenyloID.
        /// </summary>
        private void BeforeSave()
        {
            var selId = MyDetailControl.getSelectedID();
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("IgenyloID", typeof(int));
            table.Columns.Add("PontID", typeof(int));
            // Row IDs start at 1 and count up per ticked item, so three ticks give IDs 1, 2 and 3.
            int id = 1;
            try
            {
                // The query is lazy. LoadDataRow and id++ run only when CopyToDataTable enumerates
                // it, and each call also adds the row to table.
                var rows = CheckBoxListElony.Items.Cast<ListItem>()
                        .Where(item => item.Selected).Select(item => table.LoadDataRow(new object[] { (id++).ToString(), selId, item.Value }, false));
                // CopyToDataTable throws on an empty sequence. With no ticked benefit the catch
                // below returns, so no temp table or temp operation is registered for that save.
                var dt = rows.CopyToDataTable();

                if (dt != null)
                    ServerVariables.Store.storeLocalParamsWithPars<DataTable>(this.Page, "BerLakPontRendszer", MyMasterPage.getMyMasterPage().getModulID().ToString(), dt, "TempPont");
            }
            catch (Exception ex)
            {
                return;
            }
            // Builds the same storage name that storeLocalParamsWithPars used, so the temp control
            // and its session table point at the stored data.
            var localParam = kozszolgalati.Classes.ServerVariables.Store.GetLocalParamsVariableName("BerLakPontRendszer", MyMasterPage.getMyMasterPage().getModulID().ToString(), "TempPont");
            MyDetailControl.putListTempTable(new TempOperation(localParam
                    , new TempControl() { ID = localParam, SessionDataTableName = localParam }
                    , new SqlDataSource() { SelectCommand = "SELECT * FROM BerLakIgenyloPlusz", UpdateCommand = "IgenyloID,PontID" }
                    , "BerLakIgenyloPlusz", "IgenyloID", "ID"
                    , MyMasterPage.getMyMasterPage(), false));
        }

        /// <summary>
        /// Checks the detail form in a fixed order. The first failed rule writes its message to the
        /// master label and returns false. A count field is checked only when it is visible and
        /// holds something other than spaces and zeros, so "", "0" and "000" all pass.
        /// </summary>
        private bool checkDetail(bool update = false)
        {
            // An applicant is either a customer picked through the popup or a legal person from
            // the dropdown; index 0 counts as no choice, so one of the two must be filled.
            if (string.IsNullOrEmpty(InputPairsButtonUgyfelID.TextId) && InputDropDownSimpleJogiSzemelyID.SelectedIndex == 0)
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("Az Igénylő kitöltése kötelező");
                return false;
            }
            else if (InputDropDownConMinimumSzobaSzam.SelectedIndex > 0 && InputDropDownMaximumSzobaSzam.SelectedIndex > 0
                    && Extensions.ToDouble(InputDropDownConMinimumSzobaSzam.Value) > Extensions.ToDouble(InputDropDownMaximumSzobaSzam.Value))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("A szobaszámok minimuma nagyobb mint a maximuma");
                return false;
            }
            else if (InputTextGyermekekSzama.Visible && (InputTextGyermekekSzama.Text.TrimStart(' ', '0').Length > 0)
                    && Convert.ToInt32(InputTextGyermekekSzama.Text) > Convert.ToInt32(InputTextIgenylokSzamaDetail.Text.Trim().Length == 0 ? "0" : InputTextIgenylokSzamaDetail.Text))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("A gyermekek száma nagyobb mint az igénylők száma");
                return false;
            }
            else if (InputTextVersenyenResztvevok.Visible && (InputTextVersenyenResztvevok.Text.TrimStart(' ', '0').Length > 0)
                    && Convert.ToInt32(InputTextVersenyenResztvevok.Text) > Convert.ToInt32(InputTextGyermekekSzama.Text.Length == 0 ? "0" : InputTextGyermekekSzama.Text))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("A versenyzők száma nagyobb mint az gyermekek száma");
                return false;
            }
            else if (InputTextAllamiGondozottakSzama.Visible && (InputTextAllamiGondozottakSzama.Text.TrimStart(' ', '0').Length > 0)
                    && Convert.ToInt32(InputTextAllamiGondozottakSzama.Text) > Convert.ToInt32(InputTextIgenylokSzamaDetail.Text.Trim().Length == 0 ? "0" : InputTextIgenylokSzamaDetail.Text))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("Az állami gondozottak száma nagyobb mint az igénylők száma");
                return false;
            }
            else if (InputTextFogyatekosokSzama.Visible && (InputTextFogyatekosokSzama.Text.TrimStart(' ', '0').Length > 0)
                    && Convert.ToInt32(InputTextFogyatekosokSzama.Text) > Convert.ToInt32(InputTextIgenylokSzamaDetail.Text.Trim().Length == 0 ? "0" : InputTextIgenylokSzamaDetail.Text))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("A tartósan betegek száma nagyobb mint az igénylők száma");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets which detail inputs show for the group of the chosen master row. Groups "1" and "2"
        /// get the income, score, applicant-count and disabled fields and the calculate button;
        /// only group "1" adds the child, competitor and state-care counts; only group "3" gets the
        /// legal-person and category dropdowns. Group "2", for example, shows the income fields but
        /// hides the child count.
        /// </summary>
        private void SetDetailVisible()
        {
            var gropuId = GetGroupID();
            // A missing group ID hides the group 1/2 block.
            var visible = !string.IsNullOrEmpty(gropuId) && new string[] { "1", "2" }.Contains(gropuId);
            this.InputTextEgyFoJovDetail.Visible =
                    this.InputTextPontszam.Visible =
                    this.InputTextIgenylokSzamaDetail.Visible =
                    InputTextFogyatekosokSzama.Visible =
                    ImageButtonSzamol.Visible =
                    BreakLine2.Visible =
                    BreakLine1.Visible =
                    BreakLine17.Visible = visible;

            // These three also decide whether checkDetail and BTNCalc_Click look at the matching
            // counts, since both test Visible.
            this.InputTextGyermekekSzama.Visible =
                    InputTextVersenyenResztvevok.Visible =
                    InputTextAllamiGondozottakSzama.Visible = gropuId.Equals("1");
            this.InputDropDownSimpleJogiSzemelyID.Visible = 
                gropuId.Equals("3");
            this.InputDropDownJogcimBesorolas.Visible = gropuId.Equals("3");
        }

        /// <summary>
        /// Event wrapper so the same logic can also be called directly from OnNewDetail and
        /// OnSelectDetail.
        /// </summary>
        private void GraphicalCheckBoxIsVisszavonas_CheckedChanged(object sender, System.EventArgs e)
        {
            GraphicalCheckBoxIsVisszavonas_CheckedChanged();
        }

        /// <summary>
        /// The withdrawal date shows only while the box is ticked; unticking also empties it, so a
        /// hidden old date is not saved.
        /// </summary>
        private void GraphicalCheckBoxIsVisszavonas_CheckedChanged()
        {
            InputDateVisszavonasDatuma.Visible = GraphicalCheckBoxVisszavonta.Checked;
            if (!InputDateVisszavonasDatuma.Visible)
            {
                InputDateVisszavonasDatuma.Text = "";
            }
        }

        private void GraphicalCheckBoxIsElutasitva_CheckedChanged(object sender, System.EventArgs e)
        {
            GraphicalCheckBoxIsElutasitva_CheckedChanged();
        }

        /// <summary>
        /// The rejection fields follow the checkbox. When it is unticked the dates and the decision
        /// number are emptied.
        /// </summary>
        private void GraphicalCheckBoxIsElutasitva_CheckedChanged()
        {
            InputDateElutHatKelte.Visible = InputDateElutHatJogero.Visible = this.LabelElut.Visible =
                    this.InputDropDownElutasitasOkID.Visible =
                    InputTextElutHatSzam.Visible = this.BreakLineElutasitva.Visible = GraphicalCheckBoxElutasitva.Checked;
            if (!GraphicalCheckBoxElutasitva.Checked)
            {
                InputDateElutHatKelte.Text = "";
                InputDateElutHatJogero.Text = "";
                InputTextElutHatSzam.Text = "";
            }
            // The rejection reason is required only while it is shown, so records that were not
            // rejected still pass validation.
            this.InputDropDownElutasitasOkID.Required = this.InputDropDownElutasitasOkID.Visible;
        }

        /// <summary>
        /// Reads the GroupID cell of the master row in use. When the grid has exactly one row, that
        /// row is used even if nothing is selected; otherwise it is the selected row. The cell
        /// index is looked up by column name, so the column order in the grid may change.
        /// </summary>
        private string GetGroupID()
        {
            var row = SzukitoControlMaster.Grid.Rows.Count == 1 ? SzukitoControlMaster.Grid.Rows[0] : SzukitoControlMaster.Grid.SelectedRow;
                        
            var groupId = row.Cells[row.GetColumnIndexByName("GroupID")].Text;
            return groupId;
        }

        /// <summary>
        /// Print button: needs a selected master row, then exports the detail rows of that request
        /// in the format chosen in DropDownListAllTipExp.
        /// </summary>
        protected void onPrint(object sender, EventArgs e)
        {
            if (SzukitoControlMaster.Grid.SelectedValue == null)
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("Nincs kiválasztva igénylés");
                return;
            }

            // SelectedValue is the data key of the selected master row and is used as the
            // IgenylesID filter of the export.
            var igenylesId = SzukitoControlMaster.Grid.SelectedValue.ToString();
            var groupId = GetGroupID();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                // The connection is already open here; the using block closes it when this early
                // return happens.
                if (String.IsNullOrEmpty(igenylesId) || String.IsNullOrEmpty(groupId))
                {
                    MyMasterPage.getMyMasterPage().setLBLMessage("Nincs leválogatandó adat");
                    return;
                }
                ExportIgenylo(con, igenylesId, groupId);
            }
        }

        /// <summary>
        /// Picks one of three SELECT texts by GroupID, fills in the group and request IDs, runs the
        /// query, and exports the rows with a header and column types that match that SELECT column
        /// for column. Any other GroupID leaves a message and exports nothing.
        /// </summary>
        private void ExportIgenylo(SqlConnection con, string IgenylesID, string GroupID)
        {
            var sqlWhere = "";
            if (GroupID.Equals("1"))//HAJLAKS
            {
                // Group "1" query. Each point column is worked out in SQL. Income points come from
                // the BerLakPontJov band that contains both the applicant count and the per-person
                // income. Child points come from the BerLakPontRendszerSzemelyekre band that
                // contains the child count. The competition, state-care and disabled points are
                // the unit Pont of the row with that Azonosito, multiplied by the count. R1 to R11
                // join the active point row whose Mezonev, or Megnevezes when Mezonev is null,
                // equals the label, only when the applicant has that benefit in
                // BerLakIgenyloPlusz; otherwise ISNULL gives 0. Style 102 prints dates as
                // yyyy.mm.dd, and room counts turn 2.5 into 2,5. Withdrawn rows sort last, then
                // moved-in rows; the rest go by highest Pontszam, then lower income.
                sqlWhere = @"
                    SELECT 
                        ISNULL(U.UgyfelNev,J.Nev) As Igenylo
                        ,ISNULL(U.Munkahely,'') AS MunkaH
                        ,d.DolgozoNev
                        ,IgenylokSzama
                        ,CAST(ISNULL(EgyFoJov,0) AS INT) AS EgyFoJov
                        ,CASE WHEN ISNULL(EgyFoJov,0)>0 
                          THEN
                            (SELECT Pont FROM BerLakPontJov JO 
                            WHERE IgenylokSzama BETWEEN Jo.MinimumFo AND Jo.MaximumFo
                                  AND ISNULL(EgyFoJov,0) BETWEEN Jo.MinimumJov AND Jo.MaximumJov AND Jo.GroupID={0})
                          ELSE 0 END EgyFoJovPont
                        ,ISNULL(GyermekekSzama,0) AS GyermekekSzama
                        ,ISNULL(VersenyenResztvevok,0) AS VersenyenResztvevok
                        ,ISNULL(AllamiGondozottakSzama,0) AS AllamiGondozottakSzama
                        ,ISNULL(FogyatekosokSzama,0) AS FogyatekosokSzama
                        , CASE WHEN GyermekekSzama>0 
	                           THEN (SELECT S.Pont from BerLakPontRendszerSzemelyekre S 
       		                         WHERE GyermekekSzama BETWEEN S.Szemelytol AND S.Szemelyig)
	                           ELSE 0 END AS GyermekekSzamaPont
                        , CASE WHEN VersenyenResztvevok>0
	                           THEN (SELECT PONT*VersenyenResztvevok FROM BerLakPontRendszer 
       		                         WHERE Azonosito LIKE 'VERSENY' AND GroupID={0})
	                           ELSE 0 END AS VersenyenResztvevokPont
                        , CASE WHEN AllamiGondozottakSzama>0 
	                           THEN (SELECT PONT*AllamiGondozottakSzama FROM BerLakPontRendszer 
       		                         WHERE Azonosito LIKE 'ALLAMIGOND' AND GroupID={0})
	                           ELSE 0 END AS AllamiGondozottakSzamaPont
                        
                        , CASE WHEN FogyatekosokSzama>0 
	                           THEN (SELECT PONT*FogyatekosokSzama FROM BerLakPontRendszer 
       		                         WHERE Azonosito LIKE 'FOGYATEKOS' AND GroupID={0})
	                           ELSE 0 END AS FogyatekosokSzamaPont
                        ,ISNULL(R1.Pont,0) AS R1Pont
                        ,ISNULL(R2.Pont,0) AS R2Pont
                        ,ISNULL(R3.Pont,0) AS R3Pont
                        ,ISNULL(R4.Pont,0) AS R4Pont
                        ,ISNULL(R5.Pont,0) AS R5Pont
                        ,ISNULL(R6.Pont,0) AS R6Pont
                        ,ISNULL(R7.Pont,0) AS R7Pont
                        ,ISNULL(R8.Pont,0) AS R8Pont
                        ,ISNULL(R9.Pont,0) AS R9Pont
                        ,ISNULL(R10.Pont,0) AS R10Pont
                        ,ISNULL(R11.Pont,0) AS R11Pont
                        ,Pontszam
                        ,ISNULL(CONVERT(VARCHAR(10),Beerkezes,102),'') AS Beerkezes
                        ,ISNULL(LakasElhelyezkedese,'') AS LakasElhelyezkedese
                        ,REPLACE(ISNULL(MinimumSzobaSzam,''),'.',',') AS MinimumSzobaSzam
                        ,REPLACE(ISNULL(MaximumSzobaSzam,''),'.',',') AS MaximumSzobaSzam
                        ,ISNULL(I.Megjegyzes,'') AS Megjegyzes
                        ,CASE WHEN Visszavonta=1 THEN 'Visszavonta'
                              WHEN Bekoltozott=1 THEN 'Beköltözött'
                              ELSE '' END Allapot
                    FROM BerLakIgenylo I
                    LEFT OUTER JOIN SzeUgyfel U ON I.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN JogiSzemely J ON I.JogiSzemelyID=J.JogiSzemelyID
                    LEFT OUTER JOIN Dolgozo d ON d.DolgozoID=I.UgyintezoID
                    LEFT OUTER JOIN BerLakPontRendszer R1 ON R1.GroupID={0} AND R1.Aktiv=1
	                    AND ISNULL(R1.Mezonev,R1.Megnevezes)='Hajléktalan'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R1.ID )
                    LEFT OUTER JOIN BerLakPontRendszer R2 ON R2.GroupID={0} AND R2.Aktiv=1
	                    AND ISNULL(R2.Mezonev,R2.Megnevezes)='Szociális intézményben él'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R2.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R3 ON R3.GroupID={0} AND R3.Aktiv=1
	                    AND ISNULL(R3.Mezonev,R3.Megnevezes)='Nem lakásnak minősülő helységben lakik'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R3.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R4 ON R4.GroupID={0} AND R4.Aktiv=1
	                    AND ISNULL(R4.Mezonev,R4.Megnevezes)='Komfort nélküli lakásban lakik'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R4.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R5 ON R5.GroupID={0} AND R5.Aktiv=1
	                    AND ISNULL(R5.Mezonev,R5.Megnevezes)='Legalább 1 éve albérletben él'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R5.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R6 ON R6.GroupID={0} AND R6.Aktiv=1
	                    AND ISNULL(R6.Mezonev,R6.Megnevezes)='Beteg személynek nincs külön szoba'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R6.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R7 ON R7.GroupID={0} AND R7.Aktiv=1
	                    AND ISNULL(R7.Mezonev,R7.Megnevezes)='Önálló családnak nincs külön szoba'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R7.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R8 ON R8.GroupID={0} AND R8.Aktiv=1
	                    AND ISNULL(R8.Mezonev,R8.Megnevezes)='Főrlakóterület 6m2 vagy alatta'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R8.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R9 ON R9.GroupID={0} AND R9.Aktiv=1
	                    AND ISNULL(R9.Mezonev,R9.Megnevezes)='Romos, egészségre ártalmas körülmény'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R9.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R10 ON R10.GroupID={0} AND R10.Aktiv=1
	                    AND ISNULL(R10.Mezonev,R10.Megnevezes)='Egy keresőre több eltartott/egyedülálló'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R10.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R11 ON R11.GroupID={0} AND R11.Aktiv=1
	                    AND ISNULL(R11.Mezonev,R11.Megnevezes)='Már három alkalommal szerepelt'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R11.ID )   
                    WHERE I.IgenylesID={1}
                    ORDER BY Visszavonta ASC,Bekoltozott ASC, Pontszam DESC, EgyFoJov ASC";
            }
            else if (GroupID.Equals("2"))//SZOCLAIS
            {
                // Group "2" query. It works like group "1", but has no child, competitor or
                // state-care columns, and R8 and R10 match different benefit labels, so the header
                // below differs in those places.
                sqlWhere = @"
                    SELECT 
                        ISNULL(U.UgyfelNev,J.Nev) As Igenylo
                        ,ISNULL(U.Munkahely,'') AS MunkaH
                        ,d.DolgozoNev
                        ,IgenylokSzama
                        ,CAST(ISNULL(EgyFoJov,0) AS INT) AS EgyFoJov
                        ,CASE WHEN ISNULL(EgyFoJov,0)>0 
                          THEN
                            (SELECT Pont FROM BerLakPontJov JO 
                            WHERE IgenylokSzama BETWEEN Jo.MinimumFo AND Jo.MaximumFo
                                  AND ISNULL(EgyFoJov,0) BETWEEN Jo.MinimumJov AND Jo.MaximumJov AND Jo.GroupID={0})
                          ELSE 0 END EgyFoJovPont
                        ,ISNULL(FogyatekosokSzama,0) AS FogyatekosokSzama
                        , CASE WHEN FogyatekosokSzama>0 
	                           THEN (SELECT PONT*FogyatekosokSzama FROM BerLakPontRendszer 
       		                         WHERE Azonosito LIKE 'FOGYATEKOS' AND GroupID={0})
	                           ELSE 0 END AS FogyatekosokSzamaPont
                        ,ISNULL(R1.Pont,0) AS R1Pont
                        ,ISNULL(R2.Pont,0) AS R2Pont
                        ,ISNULL(R3.Pont,0) AS R3Pont
                        ,ISNULL(R4.Pont,0) AS R4Pont
                        ,ISNULL(R5.Pont,0) AS R5Pont
                        ,ISNULL(R6.Pont,0) AS R6Pont
                        ,ISNULL(R7.Pont,0) AS R7Pont
                        ,ISNULL(R8.Pont,0) AS R8Pont
                        ,ISNULL(R9.Pont,0) AS R9Pont
                        ,ISNULL(R10.Pont,0) AS R10Pont
                        ,ISNULL(R11.Pont,0) AS R11Pont
                        ,Pontszam
                        ,ISNULL(CONVERT(VARCHAR(10),Beerkezes,102),'') AS Beerkezes
                        ,ISNULL(LakasElhelyezkedese,'') AS LakasElhelyezkedese
                        ,REPLACE(ISNULL(MinimumSzobaSzam,''),'.',',') AS MinimumSzobaSzam
                        ,REPLACE(ISNULL(MaximumSzobaSzam,''),'.',',') AS MaximumSzobaSzam
                        ,ISNULL(I.Megjegyzes,'') AS Megjegyzes
                        ,CASE WHEN Visszavonta=1 THEN 'Visszavonta'
                              WHEN Bekoltozott=1 THEN 'Beköltözött'
                              ELSE '' END Allapot
                    FROM BerLakIgenylo I
                    LEFT OUTER JOIN SzeUgyfel U ON I.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN JogiSzemely J ON I.JogiSzemelyID=J.JogiSzemelyID
                    LEFT OUTER JOIN Dolgozo d ON d.DolgozoID=I.UgyintezoID
                    LEFT OUTER JOIN BerLakPontRendszer R1 ON R1.GroupID={0} AND R1.Aktiv=1
	                    AND ISNULL(R1.Mezonev,R1.Megnevezes)='Hajléktalan'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R1.ID )
                    LEFT OUTER JOIN BerLakPontRendszer R2 ON R2.GroupID={0} AND R2.Aktiv=1
	                    AND ISNULL(R2.Mezonev,R2.Megnevezes)='Szociális intézményben él'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R2.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R3 ON R3.GroupID={0} AND R3.Aktiv=1
	                    AND ISNULL(R3.Mezonev,R3.Megnevezes)='Nem lakásnak minősülő helységben lakik'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R3.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R4 ON R4.GroupID={0} AND R4.Aktiv=1
	                    AND ISNULL(R4.Mezonev,R4.Megnevezes)='Komfort nélküli lakásban lakik'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R4.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R5 ON R5.GroupID={0} AND R5.Aktiv=1
	                    AND ISNULL(R5.Mezonev,R5.Megnevezes)='Legalább 1 éve albérletben él'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R5.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R6 ON R6.GroupID={0} AND R6.Aktiv=1
	                    AND ISNULL(R6.Mezonev,R6.Megnevezes)='Beteg személynek nincs külön szoba'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R6.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R7 ON R7.GroupID={0} AND R7.Aktiv=1
	                    AND ISNULL(R7.Mezonev,R7.Megnevezes)='Önálló családnak nincs külön szoba'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R7.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R8 ON R8.GroupID={0} AND R8.Aktiv=1
	                    AND ISNULL(R8.Mezonev,R8.Megnevezes)='Külkerületi, tanyás ingatlanban él'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R8.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R9 ON R9.GroupID={0} AND R9.Aktiv=1
	                    AND ISNULL(R9.Mezonev,R9.Megnevezes)='Romos, egészségre ártalmas körülmény'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R9.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R10 ON R10.GroupID={0} AND R10.Aktiv=1
	                    AND ISNULL(R10.Mezonev,R10.Megnevezes)='Önkormányzati bérlakásban él'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R10.ID )    
                    LEFT OUTER JOIN BerLakPontRendszer R11 ON R11.GroupID={0} AND R11.Aktiv=1
	                    AND ISNULL(R11.Mezonev,R11.Megnevezes)='Már három alkalommal szerepelt'
                        AND EXISTS(SELECT 1 FROM BerLakIgenyloPlusz IP WHERE IP.IgenyloID=i.ID AND IP.PontID=R11.ID )   
                    WHERE I.IgenylesID={1} 
                    ORDER BY Visszavonta ASC,Bekoltozott ASC, Pontszam DESC, EgyFoJov ASC";
            }
            else if (GroupID.Equals("3"))//BERLAKAS
            {
                // Group "3" query. It has no point columns; it shows the category letter and sorts
                // the rows that are neither withdrawn nor moved in by arrival date, oldest first.
                sqlWhere = @"
                    SELECT 
                        ISNULL(U.UgyfelNev,J.Nev) As Igenylo
                        ,ISNULL(U.Munkahely,'') AS MunkaH
                        ,d.DolgozoNev
                        ,JogcimBesorolas
                        ,ISNULL(CONVERT(VARCHAR(10),Beerkezes,102),'') AS Beerkezes
                        ,ISNULL(LakasElhelyezkedese,'') AS LakasElhelyezkedese
                        ,REPLACE(ISNULL(MinimumSzobaSzam,''),'.',',') AS MinimumSzobaSzam
                        ,REPLACE(ISNULL(MaximumSzobaSzam,''),'.',',') AS MaximumSzobaSzam
                        ,ISNULL(I.Megjegyzes,'') AS Megjegyzes
                        ,CASE WHEN Visszavonta=1 THEN 'Visszavonta'
                              WHEN Bekoltozott=1 THEN 'Beköltözött'
                              ELSE '' END Allapot
                    FROM BerLakIgenylo I
                    LEFT OUTER JOIN SzeUgyfel U ON I.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN JogiSzemely J ON I.JogiSzemelyID=J.JogiSzemelyID
                    LEFT OUTER JOIN Dolgozo d ON d.DolgozoID=I.UgyintezoID                    
                    WHERE I.IgenylesID={1}
                    ORDER BY Visszavonta ASC,Bekoltozott ASC, Beerkezes ASC";
            }
            else
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("Nincs ilyen listatípus!");
                return;
            }
            // The request ID must parse as a long, and GroupID can only be "1", "2" or "3" here,
            // so only those checked values are put into the SQL text.
            long igenylesIdNum;
            if (!long.TryParse(IgenylesID, out igenylesIdNum))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("Nincs leválogatandó adat");
                return;
            }
            string sql = string.Format(sqlWhere, GroupID, igenylesIdNum);
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.getMyMasterPage().TextAdmin);
            
            // Choice "0" gives Csv and "3" gives xlsx; "2" and any other value fall to the
            // default, xls.
            string type = "xls";
            switch (DropDownListAllTipExp.SelectedValue)
            {
                case "0":
                    type = "Csv";
                    break;
                default:
                case "2":
                    type = "xls";
                    break;
                case "3":
                    type = "xlsx";
                    break;
            }


            // File names are built from the user value, so a user value of 42 with xlsx gives
            // tablazat42.xlsx under the temp directory; fajlNevTemp is the physical path and
            // fajlUtvonal the app-relative one.
            String nev = string.Format("tablazat{0}", MyMasterPage.getMyMasterPage().getUser());
            String fajlnev = string.Format("tablazat{0}.{1}", MyMasterPage.getMyMasterPage().getUser(), type);
            String fajlNevTemp = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, fajlnev);
            String fajlUtvonal = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, fajlnev);
            string[] header = null;
            CellType[] cellTypeArray = null;

            if (GroupID.Equals("1"))//HAJLAKS
            {
                header = new string[] { "Igénylő", "Munkahely", "Felelős ügyintéző", "Igénylők száma", "Egy főre eső jövedelem",
                    "Jövedlemre adott pont", "Gyermekek száma", "Versenyen résztvevők", "Állami gondozottak száma", "Fogyatékosok száma",
                    "Gyermekek számára adott pont", "Versenyen résztvevőkre adott pont", "Állami gondozottakra adott pont", "Fogyatékosokra adott pont",
                    "Hajléktalan", "Szociális intézményben él", "Nem lakásnak minősülő helységben lakik", "Komfort nélküli lakásban lakik", "Legalább 1 éve albérletben él",
                    "Beteg személynek nincs külön szoba", "Önálló családnak nincs külön szoba", "Főrlakóterület 6m2 vagy alatta", "Romos, egészségre ártalmas körülmény",
                    "Egy keresőre több eltartott/egyedülálló", "Már három alkalommal szerepelt",
                    "Pontszám", "Beérkezés",
                    "Lakás elhelyezkedése", "Minimum szobaszám", "Maximum szobaszám", "Megjegyzes", "Állapot"
                };
                // Every column starts as text, and the loop below marks the numeric ones.
                cellTypeArray = ExcelInfo.getCellTypeArray(header, CellType.Str);
                // For this group, columns 4 to 25 are numeric. That covers everything from the
                // per-person income through the "three times" bonus points. Pontszam sits at index
                // 25 and also falls inside this range. Indexes 26 and up (arrival date, location,
                // room counts, note, state) stay as text. If a column is added to the SELECT,
                // these bounds have to move with it.
                for (int i = 4; i < 26; i++)
                {
                    cellTypeArray[i] = CellType.Int;
                }
            }
            else if (GroupID.Equals("2"))//SZOCLAIS
            {
                header = new string[] { "Igénylő", "Munkahely", "Felelős ügyintéző", "Igénylők száma", "Egy főre eső jövedelem",
                    "Jövedlemre adott pont", "Fogyatékosok száma", "Fogyatékosokra adott pont",
                    "Hajléktalan", "Szociális intézményben él", "Nem lakásnak minősülő helységben lakik", "Komfort nélküli lakásban lakik",
                    "Legalább 1 éve albérletben él", "Beteg személynek nincs külön szoba", "Önálló családnak nincs külön szoba", "Külkerületi, tanyás ingatlanban él", "Romos, egészségre ártalmas körülmény",
                    "Önkormányzati bérlakásban él", "Már három alkalommal szerepelt",
                    "Pontszám", "Beérkezés",
                    "Lakás elhelyezkedése", "Minimum szobaszám", "Maximum szobaszám", "Megjegyzes", "Állapot"
                };
                cellTypeArray = ExcelInfo.getCellTypeArray(header, CellType.Str);
                // For this group, columns 4 to 19 are numeric, from the per-person income up to
                // and including the score at index 19. The 26-column layout is shorter
                // because there are no child, competition or state-care columns.
                for (int i = 4; i < 20; i++)
                {
                    cellTypeArray[i] = CellType.Int;
                }
            }
            else if (GroupID.Equals("3"))//BERLAKAS
            {
                header = new string[] { "Igénylő", "Munkahely", "Felelős ügyintéző", "Besorolás",
                    "Beérkezés",
                    "Lakás elhelyezkedése", "Minimum szobaszám", "Maximum szobaszám", "Megjegyzes", "Állapot"
                };
                // Group "3" has no numeric columns, so all ten stay text.
                cellTypeArray = ExcelInfo.getCellTypeArray(header, CellType.Str);
            }

            // An empty or null result exports nothing and leaves any earlier message on the label.
            if (dt != null && dt.Rows.Count > 0)
            {
                try
                {
                    // Only a visible dropdown set to "0" goes through exportAndSave with the typed
                    // column layout. Everything else goes through Sql2Xls, which gets the header
                    // but not cellTypeArray.
                    if (this.DropDownListAllTipExp.Visible && this.DropDownListAllTipExp.SelectedValue.Equals("0"
                        ))
                        ExcelFunctions.exportAndSave(Page, fajlnev, fajlUtvonal, fajlNevTemp, new ExcelInfo(header, dt, cellTypeArray));
                    else
                        ExcelFunctions.Sql2Xls(Page, dt, nev, "." + type, header, hylExp, 1, "ures2");

                    MyMasterPage.getMyMasterPage().setLBLMessage("");
                }
                catch (InvalidOperationException ex)
                {
                    // An InvalidOperationException from the export is reported as an output format
                    // the server cannot write; the user is asked to choose another type.
                    MyMasterPage.getMyMasterPage().setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!");
                }
                catch (System.Threading.ThreadAbortException ex) { }
                catch (Exception ex)
                {
                    MyMasterPage.getMyMasterPage().SetExceptionLabel(ex);
                }
            }
        }

        /// <summary>
        /// Rebinds the benefit checkbox list from the stored "BerLakPontRendszer" table. Only rows
        /// of the current group with a null Azonosito are benefits; rows that have an Azonosito,
        /// such as VERSENY, ALLAMIGOND and FOGYATEKOS, are per-person multipliers used by
        /// BTNCalc_Click instead. With no matching row the list is hidden, which also makes
        /// BTNCalc_Click skip it.
        /// </summary>
        private void InitElonyok()
        {
            var modul = (WebIKSZ)(this.MyMasterPage.Master);
            var GroupID = GetGroupID();
            DataTable pontRendszer = ServerVariables.Store.getLocalParams<DataTable>(this.Page, "BerLakPontRendszer", modul.getModulID().ToString());
            EnumerableRowCollection<DataRow> elonyok = pontRendszer.AsEnumerable().Where(item => item["GroupID"].ToString().Equals(GroupID) && item["Azonosito"].Equals(System.DBNull.Value));
            if (elonyok != null && elonyok.Count() > 0)
            {
                // CopyToDataTable runs only after Count() > 0 has been checked, because it throws
                // on an empty sequence.
                this.CheckBoxListElony.DataSource = elonyok.CopyToDataTable();
                this.CheckBoxListElony.DataBind();
                this.CheckBoxListElony.Visible = true;
            }
            else
            {
                this.CheckBoxListElony.Visible = false;
            }
        }

        /// <summary>
        /// Ticks the checkboxes whose value matches a point ID saved in BerLakIgenyloPlusz for the
        /// selected detail row. It must run after InitElonyok has bound the list for the same
        /// group.
        /// </summary>
        private void SetElonyok(SqlConnection con)
        {
            var igenyloi = MyDetailControl.getSelectedID();
            //HAJLAKS = 1
            //SZOCLAIS = 2
            //BERLAKAS = 3
            var groupId = SzukitoControlMaster.Grid.SelectedRowCellsByName("GroupID");
            long igenyloiNum, groupIdNum;
            // Both IDs must parse as longs before they are put into the SQL text; if either fails,
            // nothing is ticked.
            if (!long.TryParse(igenyloi, out igenyloiNum) || !long.TryParse(groupId, out groupIdNum))
                return;
            // The left join keeps only point rows with a null Azonosito; for other saved rows VAN
            // is null and matches no checkbox value.
            var sql = string.Format(@"SELECT PO.ID AS VAN
                 FROM BerLakIgenyloPlusz Jo
                 LEFT OUTER JOIN BerLakPontRendszer PO ON PO.ID=Jo.PontID AND Azonosito IS NULL
                 WHERE IgenyloID={0} AND GroupID={1} AND Aktiv=1", igenyloiNum, groupIdNum);

            DataTable elonyok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null);

            // With no saved benefits the list stays as InitElonyok bound it, with nothing ticked.
            if (elonyok != null && elonyok.Rows.Count > 0)
            {
                foreach (ListItem item in CheckBoxListElony.Items)
                {
                    // Compares the first column, VAN, with each checkbox value, so an item is
                    // ticked when at least one saved row has its ID.
                    var row = elonyok.AsEnumerable().Where(itemdt => itemdt[0].ToString().Equals(item.Value));
                    item.Selected = !(row == null || row.Count() == 0);
                }
            }
        }

        /// <summary>
        /// Unticks every benefit; used for a new detail record after the list has been rebound.
        /// </summary>
        private void ClearElonyok()
        {
            foreach (ListItem item in CheckBoxListElony.Items)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// Fills the array-backed dropdowns; the true and "" arguments are passed to each
        /// loadFromArray call alike.
        /// </summary>
        private void dataSourceCharge()
        {
            InputDropDownConMinimumSzobaSzam.loadFromArray(Szobaszam, true, "");
            InputDropDownMaximumSzobaSzam.loadFromArray(Szobaszam, true, "");

            InputDropDownJogcimBesorolas.loadFromArray(JogcimBesorolas, true, "");
        }

        /// <summary>
        /// First-load database work, all on one open connection. It fills the group, clerk,
        /// rejection-reason and legal-person dropdowns, picks the default clerk, and loads the
        /// three point tables into the fields that Page_Load then stores.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            var modul = (WebIKSZ)(this.MyMasterPage.Master);

            var dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT Megnevezes,ID FROM BerLakJogcimGroup ORDER BY Megnevezes", null, null, null, null);
            InputDropDownGroupID.loadFromDataTable(dt, true, "");

            // Active type-1 employees. Admins ({1} = "1") see all of them; others see employees
            // without a user, or whose user's Modul bitmask contains this module's bit. With bit
            // 4, Modul 6 passes, because 6&4 = 4, while Modul 3 does not.
            var dtUgyintezo = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev"
                    , WebIKSZ.GetModulBit(), modul.IsAdmin ? "1" : "0"), null, null, null, null);
            InputDropDownUgyintezoID.loadFromDataTable(dtUgyintezo, true, "");

            // The default clerk comes from the store; if none is stored, the employee linked to
            // the current user is looked up and stored for the next time.
            var ugyy = ServerVariables.Store.getUgyintezo<string>(this.Page, null, modul.getModulID().ToString());
            if (string.IsNullOrEmpty(ugyy))
            {
                dtUgyintezo = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + modul.getUser(), null, null, null, null);
                if (dtUgyintezo != null && dtUgyintezo.Rows.Count > 0)
                {
                    ugyy = dtUgyintezo.Rows[0][0].ToString();
                    ServerVariables.Store.storeUgyintezo<string>(this.Page, null, modul.getModulID().ToString(), ugyy);
                }
            }
            // Any exception from assigning a clerk ID that the dropdown rejects is ignored, so the
            // list keeps its first choice.
            if (!string.IsNullOrEmpty(ugyy)) {
                try
                {
                    InputDropDownUgyintezoID.Value = ugyy;
                }
                catch (Exception ex) { }
            }

            // Column order matters: BTNCalc_Click reads VAN as index 1, and the checkbox values
            // are compared with VAN.
            var sqlElony = string.Format(@"SELECT PO.Megnevezes AS NAME, PO.ID AS VAN,GroupID,Azonosito,Pont
                 FROM BerLakPontRendszer PO 
                 WHERE Aktiv=1");
            elonyok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlElony, null, null, null, null);

            // A null MaximumFo becomes 25, so a band with MinimumFo 3 and no maximum covers 3 to
            // 25 applicants in the score calculation.
            var sqlPont = string.Format(@"SELECT MinimumJov,MaximumJov,Pont,GroupID,Aktiv,MinimumFo,ISNULL(MaximumFo,25) AS MaximumFo
                 FROM BerLakPontJov PO 
                 WHERE Aktiv=1");
            jovedelemPont = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlPont, null, null, null, null);

            // A null Szemelyig also becomes 25, so the highest child band stays open up to 25
            // children.
            var sqlSzemelyPont = string.Format(@"SELECT Megnevezes,Szemelytol,ISNULL(Szemelyig,25) AS Szemelyig,Aktiv,Pont,GroupID
                     FROM BerLakPontRendszerSzemelyekre PO 
                     WHERE Aktiv=1");
            GyermekPont = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlSzemelyPont, null, null, null, null);

            var dtElutasitasiOkok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID FROM BerLakElutasitasOk WHERE Aktiv=1 ORDER BY Megnevezes"), null, null, null, null);
            InputDropDownElutasitasOkID.loadFromDataTable(dtElutasitasiOkok, true, "");

            // Legal persons are limited to active ones whose company form TFNev equals the fixed
            // name in the filter.
            var dtJogiSzemely = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT J.Nev, J.JogiSzemelyID FROM jogiszemely j
                                LEFT OUTER JOIN TarsasagiForma tf ON j.TarsasagiFormaID=tf.TarsasagiFormaID
                                WHERE j.Aktiv=1 AND tf.TFNev='Bérlőkijelölő szerv' 
                                ORDER BY J.Nev"), null, null, null, null);
            this.InputDropDownSimpleJogiSzemelyID.loadFromDataTable(dtJogiSzemely, true);
        }

        /// <summary>
        /// Recomputes the score from the form and the stored point tables, then writes it into
        /// InputTextPontszam if that field is visible. Nothing is computed when the stored
        /// "BerLakPontRendszer" table is missing or empty. For example, 2 competitors at 5 points
        /// each, 1 state-care child at 8 points, a matching child band worth 6 and one ticked
        /// benefit worth 10 give 10 + 8 + 6 + 10 = 34, before income points are added.
        /// </summary>
        protected void BTNCalc_Click(object sender, ImageClickEventArgs e)
        {
            var modul = (WebIKSZ)(this.MyMasterPage.Master);
            var GroupID = GetGroupID();    
            DataTable pontRendszer = ServerVariables.Store.getLocalParams<DataTable>(this.Page, "BerLakPontRendszer", modul.getModulID().ToString());
            int pont = 0;
            if (pontRendszer != null && pontRendszer.Rows.Count > 0)
            {
                // Per-person items are counted only when their field shows and holds a nonzero
                // value. Each adds count × the unit Pont of the first row of this group with the
                // matching Azonosito.
                if (InputTextVersenyenResztvevok.Visible && InputTextVersenyenResztvevok.Text.TrimStart(' ', '0').Length > 0)
                {
                    var pontszam = pontRendszer.AsEnumerable()
                        .Where(item => item["GroupID"].ToString().Equals(GroupID) && item["Azonosito"].ToString().Equals("VERSENY"));
                    if (pontszam != null && pontszam.Count() > 0)
                    {
                        pont += int.Parse(InputTextVersenyenResztvevok.Text) * Convert.ToInt32(pontszam.First()["Pont"]);
                    }
                }
                if (InputTextAllamiGondozottakSzama.Visible && InputTextAllamiGondozottakSzama.Text.TrimStart(' ', '0').Length > 0)
                {
                    var pontszam = pontRendszer.AsEnumerable()
                        .Where(item => item["GroupID"].ToString().Equals(GroupID) && item["Azonosito"].ToString().Equals("ALLAMIGOND"));
                    if (pontszam != null && pontszam.Count() > 0)
                    {
                        pont += int.Parse(InputTextAllamiGondozottakSzama.Text) * Convert.ToInt32(pontszam.First()["Pont"]);
                    }
                }
                if (InputTextFogyatekosokSzama.Visible && InputTextFogyatekosokSzama.Text.TrimStart(' ', '0').Length > 0)
                {
                    var pontszam = pontRendszer.AsEnumerable()
                        .Where(item => item["GroupID"].ToString().Equals(GroupID) && item["Azonosito"].ToString().Equals("FOGYATEKOS"));
                    if (pontszam != null && pontszam.Count() > 0)
                    {
                        pont += int.Parse(InputTextFogyatekosokSzama.Text) * Convert.ToInt32(pontszam.First()["Pont"]);
                    }
                }

                // Children score by band, not per child: the first row of this group with
                // Szemelytol ≤ count ≤ Szemelyig adds its Pont once.
                if (InputTextGyermekekSzama.Visible && InputTextGyermekekSzama.Text.TrimStart(' ', '0').Length > 0)
                {
                    DataTable pontRendszerSzemelyekre = ServerVariables.Store.getLocalParams<DataTable>(this.Page, "BerLakPontRendszerSzemelyekre", modul.getModulID().ToString());
                    var pontszam = pontRendszerSzemelyekre.AsEnumerable()
                        .Where(item => item["GroupID"].ToString().Equals(GroupID) 
                            && (Convert.ToInt32(InputTextGyermekekSzama.Text) >= Convert.ToInt32(item["Szemelytol"])
                                && !(Convert.ToInt32(InputTextGyermekekSzama.Text) > Convert.ToInt32(item["Szemelyig"])))
                            );
                    if (pontszam != null && pontszam.Count() > 0)
                    {
                        pont += Convert.ToInt32(pontszam.First()["Pont"]);
                    }
                }

                // Each ticked benefit adds the Pont of the first point row whose column 1 (VAN,
                // the point ID) equals the checkbox value.
                if (CheckBoxListElony.Visible)
                {
                    foreach (ListItem item in CheckBoxListElony.Items)
                    {
                        if (item.Selected)
                        {
                            var pontszam = pontRendszer.AsEnumerable().Where(itemdt => itemdt[1].ToString().Equals(item.Value));
                            if (pontszam != null && pontszam.Count() > 0)
                            {
                                pont += Convert.ToInt32(pontszam.First()["Pont"]);
                            }
                        }
                    }
                }
                // Income points apply only where the income field shows, which is groups "1" and
                // "2".
                if (InputTextEgyFoJovDetail.Visible)
                { 
                    // An empty or zero applicant count is set to 1 in the form before it is used,
                    // so the band lookup always has at least one person.
                    if (InputTextIgenylokSzamaDetail.Text.TrimStart(' ', '0').Length == 0)
                        InputTextIgenylokSzamaDetail.Text = "1";
                    // An empty or zero income counts as 0.
                    string jov = "0";
                    if (InputTextEgyFoJovDetail.Text.TrimStart(' ', '0').Length > 0)
                        jov = InputTextEgyFoJovDetail.Text;
                    DataTable pontJov = ServerVariables.Store.getLocalParams<DataTable>(this.Page, "BerLakPontJov", modul.getModulID().ToString());

                    // Takes the first income band of this group that contains both values. With 2
                    // applicants and an income of 45000, a band of 1 to 3 persons and 0 to 50000
                    // matches; both bounds are inclusive.
                    var pontjov = pontJov.AsEnumerable()
                        .Where(item => item["GroupID"].ToString().Equals(GroupID)
                        && Convert.ToInt32(InputTextIgenylokSzamaDetail.Text) >= Convert.ToInt32(item["MinimumFo"]) && Convert.ToInt32(InputTextIgenylokSzamaDetail.Text) <= Convert.ToInt32(item["MaximumFo"])
                        && Convert.ToInt32(jov) >= Convert.ToInt32(item["MinimumJov"]) && !(Convert.ToInt32(jov) > Convert.ToInt32(item["MaximumJov"])));
                    if (pontjov != null && pontjov.Count() > 0)
                    {
                            pont += Convert.ToInt32(pontjov.First()["Pont"]);
                    }
                }
              
                // The total is written only when the score field is visible; otherwise the sum is
                // dropped.
                if (InputTextPontszam.Visible) {
                    InputTextPontszam.Text = pont.ToString();
                }
            }
        }
    }
}
