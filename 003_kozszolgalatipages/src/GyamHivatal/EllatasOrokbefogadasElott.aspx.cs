/*
 * Drives an ASP.NET form that lists, shows, creates, edits and deletes GyhivOrokbefogadasElott
 * rows, each optionally tied to a GyHivKerelemMain request row. Page_Load rewires the master
 * page's toolbar on every request: it disables each default handler and attaches local ones,
 * builds an extra filter from three dropdowns and initialises the grid through the master page.
 * Picking a grid row runs onSelect and then onEdit, which loads the record through a joined query
 * into the controls and locks the data panels when the case is closed. post and update build their
 * SQL from the panel controls through TempTables.SqlData. They save only after BeforePost and
 * findItem accept the input. The panels array and a ViewState entry are shared by DisablePanels
 * and EnablePanels, which use them to remember which controls were disabled.
 */
using Fuggvenyek;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class EllatasOrokbefogadasElott : System.Web.UI.Page
    {
        /// <summary>
        /// Request parameter name checked on first load in modal mode; when its value is "F", the
        /// master SelectCommand is narrowed.
        /// </summary>
        public static readonly string PARS_TIPUSID = "PARS_TIPUSID";

        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// Assigned near the end of every Page_Load, so the toolbar and grid handlers that use it
        /// through DisablePanels and EnablePanels always find it set, because postback events run
        /// after Page_Load.
        /// </summary>
        private Panel[] panels;

        /// <summary>
        /// Runs on every request, postbacks included, because ASP.NET does not keep delegate
        /// subscriptions between requests; without this re-wiring none of the toolbar or browse
        /// handlers below would fire on a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the page is hosted under a different master
            // page type.
            MyMasterPage = (Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            Control_Functions.setKotelezo(LabelDontes, LabelHatarozatSzam, LabelGyamHiv, LabelHatTipus, LabelUgyfelID);

            if (!IsPostBack)
            {
                // The narrowing applies only when the page is opened as a modal picker and only on
                // the first GET, since the changed SelectCommand is not rebuilt here on postbacks.
                if (Request.Params.Get("MODAL") == "1")
                {
                    if (Request.Params[PARS_TIPUSID] != null && Request.Params[PARS_TIPUSID].ToString().Equals("F"))
                    {
                        // Works by plain text replacement, so it changes the query only if the
                        // markup's SelectCommand contains the literal 1=1. The result keeps rows
                        // whose EljarasAllapot is not 'L' and whose Dontes is 0.
                        dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("1=1", "(F.EljarasAllapot!='L' AND F.Dontes=0)");
                    }
                }

                // Resetting to the first entry on first load makes plusWhere below add no decision
                // clause.
                DropDownListDontesFeltetel.SelectedIndex = 0;
            }

            // Computed on every request from the current dropdown state. An empty result passes
            // nothing, so the master control keeps whatever extra condition it already had.
            string Where = plusWhere();
            if (Where.Length > 0)
            {
                MyMasterControl.setWhere_plus(Where);
            }

            // Passes F.ID as the key column and GyhivOrokbefogadasElott as the identifier.
            // szukitorefresh builds its session keys from the same identifier, so the two must
            // match.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyhivOrokbefogadasElott", "F.ID", dsMaster, IsPostBack, ImageButtonReturn);
            bool is_modal = MyMasterControl.isModal();
            // Exactly one of the two divs is shown, chosen by whether the master control reports
            // modal mode.
            if (DivLe != null)
            {
                DivLe.Visible = !is_modal;
                DivLe_Modal.Visible = is_modal;
            }

            //MasterPage beállításai. 
            MyFelulvControls.FelulvizsgDontes = new String[3, 2] { { " ", "" }, { "Alkalmas", "A" },   { "Alkalmatlan", "B" } };
            // Each array row is a display text and value pair. The decision list has a blank entry
            // plus two options, and the organisation list has one.
            MyFelulvControls.FelulvizsgSzerv = new String[1, 2] { { "Gyámhivatal", "A" } };
            // The closed flag of the case's base data is passed in so the review controls get the
            // record's closed state.
            MyFelulvControls.init(Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FOrokbefogadasElott", MyUgyAlapAdatok.Lezarva);

            #region Függvény hozzárendelések
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);  // Toolbar... on new

            // For every toolbar action the master control's default handler is switched off before
            // local handlers are added. On grid selection both delegates run in the order added:
            // onSelect loads through the master control first, then onEdit fills the detail
            // controls.
            MyMasterControl.disableSelectHandler();         // GridView... on select
            GridViewData.SelectedIndexChanged += new System.EventHandler(this.onSelect);
            GridViewData.SelectedIndexChanged += new System.EventHandler(this.onEdit);

            MyMasterControl.disableDeleteHandler();         // Toolbar... on delete
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);
            // Delete runs three handlers in order: the record is removed, the three filter
            // dropdowns are cleared, and the search is run again so the grid no longer shows the
            // row.
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(ButtonDelete_Click);

            MyMasterControl.disablePostHandler();           // Toolbar... on post
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);
            // After onPost, which itself refreshes the search, the filter dropdowns are all set
            // back to their first entry.
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);

            MyMasterControl.disableEditHandler();           // Toolbar... on update
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);

            // Changing how the case was started toggles CsakKerelem, which shows or hides the
            // DivEllatas section.
            MyUgyAlapAdatok.Meginditva.SelectedIndexChanged += new EventHandler(Meginditva_SelectedIndexChanged);

            MyMasterControl.disableCancelHandler();         // Toolbar... on cancel
            // Cancel first clears the filter dropdowns, then lets the master control cancel.
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(onCancel);

            MyMasterControl.disableBackHandler();           // Toolbar... on back
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(onBack);

            // Added after the other handlers so the panels disabled for a closed record are
            // re-enabled as the user leaves it through cancel, back or the return button.
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            ImageButtonReturn.Click += new ImageClickEventHandler(OnBackCancel);

            // The filter control's own clear button resets the same three dropdowns as the toolbar
            // actions.
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);

            DropDownListDBDontes.SelectedIndexChanged += new EventHandler(DropDownListDBDontes_SelectedIndexChanged);
            DropDownListHosszabbDontes.SelectedIndexChanged += new EventHandler(DropDownListHosszabbDontes_SelectedIndexChanged);
            #endregion
            #region PlusWhere controlok beállítása
            // Three label and dropdown pairs form the extra filter that plusWhere reads.
            Control[] PlussWhereControl = { LabelAllapotFeltetel, DropDownListAllapotFeltetel,
                                            LabelElrendelesTipusFeltetel, DropDownListElrendelesTipusFeltetel,
                                            LabelDontesFeltetel, DropDownListDontesFeltetel };
            MyMasterControl.addPlusControls(PlussWhereControl, SzukitoControlMaster, false, true);              // Toolbar... controls visible = true/false
            // The checkbox's Checked state decides whether findItem runs its conflict queries at
            // all.
            MyMasterControl.addPlusControls(new Control[] { GraphicalCheckBoxUgyfeletNez }, TabContainer2, true);
            MyMasterControl.addEventVisiblePluss();
            #endregion
            #region BrowseControlek és push gombok hozzárendelése
            // Each browse control gets a text-pair control for the chosen client plus detail
            // boxes. The second set also includes a nationality box.
            BrowseControlUgyfelBrowse.setTargetMyControl(TextBoxInPairsUgyfelID, TextBoxDBSzulIdo, TextBoxDBAnyjaNeve, TextBoxDBLakohely, TextBoxDBTartHely);
            BrowseControlUgyfelTarsIDBrowse.setTargetMyControl(TextBoxInPairsUgyfelTarsID, TextBoxDBSzulIdoG, TextBoxDBAnyjaNeveG, TextBoxDBLakohelyG, TextBoxDBTartHelyG, TextBoxDBAllamG);
            // Each of the four browse buttons is routed to its own handler; the first two use the
            // two-phase popup flow and the last two use browseWindow.
            MyMasterControl.addEventToControl(this.BrowseControlUgyfelBrowse, this.BTNUgyfelBrowse_Click);
            MyMasterControl.addEventToControl(this.BrowseControlUgyfelTarsIDBrowse, this.BTNGyermekBrowse_Click);
            MyMasterControl.addEventToControl(this.BrowseControlGyamHivBrowse, this.BTNGyHivBrowse_Click);
            MyMasterControl.addEventToControl(this.BrowseControlHoszGyamHivBrowse, this.BTNHoszGyHivBrowse_Click);
            #endregion
            // Built the same way on every request, because the list of disabled controls stored in
            // ViewState by DisablePanels is later applied back to this array.
            panels = new Panel[] { MyUgyAlapAdatok.PanelAdat, PanelEljarasAdatok, DivEllatas, MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2, PanelElrendelesTip, PanelHosszHataly };
            MyUgyAlapAdatok.myInit(MyMasterPage, this, PanelAdatok);

            if (!IsPostBack)
            {
                // First load only: the control sizes are set, the second review panel is hidden
                // and an initial search fills the grid.
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);
                MyFelulvControls.AdatPanel2.Visible = false;

                SzukitoControlMaster.Find_Click();
            }
        }

        /// <summary>
        /// Runs after the postback event handlers, so the labels follow the date as it stands after
        /// loading or editing. Both labels depend only on the year of HatarozatKelte: a date in
        /// 2017 gives "Jogerős:", a date in 2018 or later gives "Végleges:". An empty date leaves
        /// both labels unchanged.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateHatarozatKelte.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateHatarozatKelte.Date.Year < 2018)
                {
                    InputDateHatarozatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatarozatJogeros.LabelDate = "Végleges:";
                }

                if (InputDateHatarozatKelte.Date.Year < 2018)
                {
                    InputDateHatarozatHosszJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatarozatHosszJogeros.LabelDate = "Végleges:";
                }
            }
        }

        /// <summary>
        /// Works in two phases. While in browse mode, the click opens the client picker as a popup
        /// and locks the data panel. On the following call the panel is unlocked and the picked ID
        /// is taken from the session. The ID is loaded only if it differs from the child's ID.
        /// </summary>
        protected void BTNUgyfelBrowse_Click(object sender, EventArgs e)
        {
            if (MyMasterPage == null || this == null) return;
            if (BrowseControlUgyfelBrowse.isBrowseMode(sender))
            {
                // Hands the current client ID and the column name to MasterControl.SzukitesFirstSt
                // before the popup opens.
                MasterControl.SzukitesFirstSt(this, TextBoxInPairsUgyfelID, "u.ugyfelid");
                PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670, '1', '0', '0');
                BrowseControlUgyfelBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlUgyfelBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true);
                if (!SessionFunctions.isSelectedIDNull(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true)))
                {
                    // The ID is read from the session under a key built for SzeUgyfel.
                    string kepviseloID = SessionFunctions.popSelectedID(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));
                    // The new ID is compared as the first party against the current child. On a
                    // match egyezoTagok shows a message and the old value stays.
                    if (egyezoTagok(kepviseloID, TextBoxInPairsUgyfelTarsID.TextId))
                    {
                        TextBoxInPairsUgyfelID.loadData(kepviseloID);
                        refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors BTNUgyfelBrowse_Click for the child. The arguments to egyezoTagok are swapped so
        /// that the newly picked ID is the one checked as the child.
        /// </summary>
        protected void BTNGyermekBrowse_Click(object sender, EventArgs e)
        {
            if (MyMasterPage == null || this == null) return;
            if (BrowseControlUgyfelTarsIDBrowse.isBrowseMode(sender))
            {
                MasterControl.SzukitesFirstSt(this, TextBoxInPairsUgyfelTarsID, "u.ugyfelid");
                PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670, '1', '0', '0');
                BrowseControlUgyfelTarsIDBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlUgyfelTarsIDBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true);
                if (!SessionFunctions.isSelectedIDNull(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true)))
                {
                    string gyermekID = SessionFunctions.popSelectedID(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));
                    // The current first-party ID and the picked child ID go in that order, so the
                    // same equality rule applies from either side.
                    if (egyezoTagok(TextBoxInPairsUgyfelID.TextId, gyermekID))
                    {
                        TextBoxInPairsUgyfelTarsID.loadData(gyermekID);
                        refresh(false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the master message and rejects only when both IDs are non-empty and equal:
        /// ("12","12") gives false with a popup, while ("12","") and ("","") both give true.
        /// </summary>
        private bool egyezoTagok(string kepviseloID, string gyermekID)
        {
            MyMasterPage.setLBLMessage("");
            if (kepviseloID == gyermekID && !string.IsNullOrEmpty(kepviseloID) && !string.IsNullOrEmpty(gyermekID))
            {
                MessageControlUgyfelID.myInitPage("Az ellátásban részesülő és a gyermek ugyanaz!", "450");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pre-filters by the currently selected organisation key and then opens the organisation
        /// picker, which writes back into DropDownListGyamHiv using the dsGyamHiv data source.
        /// </summary>
        private void BTNGyHivBrowse_Click(object sender, ImageClickEventArgs e)
        {
            MasterControl.SzukitesFirstSt(this, DropDownListGyamHiv, GyHivCommon.PK_JOGISZ);
            BrowseControlGyamHivBrowse.browseWindow(this, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok, GyHivCommon.TABLE_JOGISZ, DropDownListGyamHiv, dsGyamHiv, null, MyMasterControl.getPanelBTN());
        }

        /// <summary>
        /// Same flow as the other organisation picker, but it targets the extension dropdown and
        /// locks PanelElrendelesTip instead of PanelAdatok.
        /// </summary>
        private void BTNHoszGyHivBrowse_Click(object sender, ImageClickEventArgs e)
        {
            MasterControl.SzukitesFirstSt(this, DropDownListDBHoszGyamHiv, GyHivCommon.PK_JOGISZ);
            BrowseControlHoszGyamHivBrowse.browseWindow(this, sender, GyHivCommon.PAGE_GYAMHAT, PanelElrendelesTip, GyHivCommon.TABLE_JOGISZ, DropDownListDBHoszGyamHiv, dsHoszGyamHiv, null, MyMasterControl.getPanelBTN());
        }

        /// <summary>
        /// first selects which party to read: true takes the first client pair and fills the plain
        /// boxes, false takes the child pair and fills the boxes ending in G. When a connection is
        /// given it is reused, so loadEllatas can read both parties through one connection.
        /// </summary>
        private void refresh(bool first, SqlConnection con = null)
        {
            string UgyfelID = null;
            if (first) UgyfelID = TextBoxInPairsUgyfelID.TextId;
            else UgyfelID = TextBoxInPairsUgyfelTarsID.TextId;

            // An empty ID means no client is chosen. In that case the method returns and the
            // detail boxes keep their current text.
            if (UgyfelID.Equals(string.Empty)) return;

            DataRowCollection Rows;
            if (con == null)
            {
                // The ID is placed into SqlViews.SQL_UGYFEL_ADATOK_2 with string.Format. When no
                // row comes back, the boxes are left untouched.
                Rows = DBFuncs.getValueFromSql<DataRowCollection>(string.Format(SqlViews.SQL_UGYFEL_ADATOK_2, UgyfelID));
                if (Rows == null || Rows.Count == 0)
                    return;
            }
            else
            {
                Rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(SqlViews.SQL_UGYFEL_ADATOK_2, UgyfelID));
                if (Rows == null || Rows.Count == 0)
                    return;
            }

            if (first)
            {
                // Birth place and birth date are joined with a comma and a space, so place X and
                // date Y show as "X, Y".
                TextBoxDBSzulIdo.Text = Rows[0]["SzulHely"].ToString() + ", " + Rows[0]["SzulIdo"].ToString();
                TextBoxDBAnyjaNeve.Text = Rows[0]["AnyjaNeve"].ToString();
                TextBoxDBLakohely.Text = Rows[0]["AllandoCim"].ToString();
                TextBoxDBTartHely.Text = Rows[0]["THely"].ToString();
                TextBoxDBAllam.Text = Rows[0]["Allampolgarsag"].ToString();
            }
            else
            {
                TextBoxDBSzulIdoG.Text = Rows[0]["SzulHely"].ToString() + ", " + Rows[0]["SzulIdo"].ToString();
                TextBoxDBAnyjaNeveG.Text = Rows[0]["AnyjaNeve"].ToString();
                TextBoxDBLakohelyG.Text = Rows[0]["AllandoCim"].ToString();
                TextBoxDBTartHelyG.Text = Rows[0]["THely"].ToString();
                TextBoxDBAllamG.Text = Rows[0]["Allampolgarsag"].ToString();
            }
        }

        /// <summary>
        /// Copies the first row of onEdit's joined query into the detail controls. It first sets
        /// the recorder box to the current user, then fills both parties' detail boxes through
        /// refresh on one shared connection. It always returns true.
        /// </summary>
        private bool loadEllatas(DataTable dt)
        {
            defaultValue(false);
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                TextBoxInPairsUgyfelID.TextId = dt.Rows[0]["UgyfelID"].ToString();
                TextBoxInPairsUgyfelID.Text = dt.Rows[0]["UgyfelNev"].ToString();
                refresh(true, conn);

                TextBoxInPairsUgyfelTarsID.TextId = dt.Rows[0]["UgyfelTarsID"].ToString();
                TextBoxInPairsUgyfelTarsID.Text = dt.Rows[0]["UgyfelNevA"].ToString();
                refresh(false, conn);

                // TempTables.setControl copies the named column of the row into the given control.
                TempTables.setControl(null, dt.Rows[0], "UgyfelAllapot", DropDownListUgyfelAllapot);

                TextBoxDBHatarozatSzam.Text = dt.Rows[0]["HatSzam"].ToString();
                TextBoxHatTartalma.Text = dt.Rows[0]["HatTartalma"].ToString();
                TempTables.setControl(null, dt.Rows[0], "HatTipus", DropDownListHatTipus);
                TempTables.setControl(null, dt.Rows[0], "HatJogiSzemelyID", DropDownListGyamHiv);

                TempTables.setControl(null, dt.Rows[0], "ElrendelesTip", DropDownListDBElrendelesTip);
                TempTables.setControl(null, dt.Rows[0], "HatKelte", InputDateHatarozatKelte);
                TempTables.setControl(null, dt.Rows[0], "HatJogero", InputDateHatarozatJogeros);
                TempTables.setControl(null, dt.Rows[0], "MegszKelte", InputDateMegszKelte);
                TempTables.setControl(null, dt.Rows[0], "Dontes", DropDownListDBDontes);
                TempTables.setControl(null, dt.Rows[0], "HosszabbDontes", DropDownListHosszabbDontes);

                TextBoxDBMaxGyermek.Text = dt.Rows[0]["MaxGyermek"].ToString();
                TempTables.setControl(null, dt.Rows[0], "alkalmas_testver", GraphicalCheckBoxAlkalmas_testver);
                TempTables.setControl(null, dt.Rows[0], "alkalmas_fogyatekos", GraphicalCheckBoxAlkalmas_fogyatekos);

                // Called after HosszabbDontes is set, so that PanelHosszHataly already has the
                // right visibility when the extension dates are filled below.
                HosszabbDontesChanged();
                TempTables.setControl(null, dt.Rows[0], "HosszabbDatum", InputDateHosszabbDatum);
                TempTables.setControl(null, dt.Rows[0], "HosszabbHatKelte", InputDateHatarozatHosszKelte);
                TempTables.setControl(null, dt.Rows[0], "HosszabbHatJogero", InputDateHatarozatHosszJogeros);
                TempTables.setControl(null, dt.Rows[0], "HosszabbMegszKelte", InputDateHatarozatHosszHataly);
                TempTables.setControl(null, dt.Rows[0], "HosszabbJogiSzemelyID", DropDownListDBHoszGyamHiv);

                TextBoxDBHosszabbUgyiratszam.Text = dt.Rows[0]["HosszabbUgyiratszam"].ToString();
                TextBoxDBHosszabbHatSzam.Text = dt.Rows[0]["HosszabbHatSzam"].ToString();
            }
            return true;
        }

        #region Owned Function
        /// <summary>
        /// The inverse of DivEllatas's visibility: setting true hides the decision section and
        /// setting false shows it, and reading it reports which of the two is current.
        /// </summary>
        public bool CsakKerelem
        {
            get { return !DivEllatas.Visible; }
            set { DivEllatas.Visible = !value; }
        }
        #endregion
        #region Master Function
        /// <summary>
        /// Prepares an empty form: it resets the base data and local panels and shows DivEllatas.
        /// If the own organisation is found, it is preselected in both organisation dropdowns. It
        /// also undoes any panel locking left from a closed record and sets UgyfelAllapot to "H".
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            MyUgyAlapAdatok.resetControls();
            CsakKerelem = false;
            resetControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A freshly constructed connection is closed, so Open always runs here.
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                string sajatSzervezet = SqlViews.getSajatSzervezetunk(conn);
                // An empty own-organisation value leaves both dropdowns at their reset selection.
                if (!string.IsNullOrEmpty(sajatSzervezet))
                {
                    DropDownListGyamHiv.SelectedValue = sajatSzervezet;
                    DropDownListDBHoszGyamHiv.SelectedValue = sajatSzervezet;
                }
            }

            EnablePanels();
            DropDownListUgyfelAllapot.SelectedValue = "H";
        }

        /// <summary>
        /// The review controls are created before the master control loads the selected row into
        /// PanelAdatok and removed afterwards.
        /// </summary>
        private void onSelect(object sender, EventArgs e)
        {
            MyFelulvControls.createUserControls();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }
                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok });
            }
            MyFelulvControls.removeUserControls(true);
        }

        protected void onEdit(object sender, EventArgs e)
        {
            MyMasterControl.setVisibleEdit(true);
            MyMasterControl.setVisibleDelete(true);
            // Each join is a LEFT OUTER JOIN, so a record without a client, child, request or
            // clerk still loads, with nulls in those columns. The K columns are renamed with a K
            // prefix and the child's name and birth date get an A suffix.
            string SqlSelectString = "SELECT TOP 20 F.ID AS FelvetelID,F.ugyfelid,F.UgyfelTarsID,U.UgyfelNev, U.SzulIdo,UA.UgyfelNevA, UA.SzulIdoA,F.KerelemID,F.NyilvDatum,F.Meginditva,F.EljarasAllapot,F.Ugyiratszam,F.LezarasDatum,F.HatTipus,F.HatSzam,F.HatKelte,F.HatJogero,F.MegszKelte,F.HatJogiSzemelyID,F.HatTartalma,F.Dontes,F.MaxGyermek,ElrendelesTip,F.HosszabbDatum,F.HosszabbUgyiratszam,F.HosszabbHatSzam,F.HosszabbHatKelte,F.HosszabbHatJogero,F.HosszabbJogiSzemelyID,F.HosszabbMegszKelte,K.IktatasDatum AS KIktatasDatum,K.ElutasitasDatum AS KElutasitasDatum,K.IktatoSzam AS KIktatoSzam,K.ElutIktatoSzam AS KElutIktatoSzam,F.alkalmas_testver,F.alkalmas_fogyatekos,F.HosszabbDontes,F.UgyfelAllapot,F.UgyintezoID,DO.DolgozoNev FROM (SELECT * FROM GyhivOrokbefogadasElott WHERE ID=@ID) F LEFT OUTER JOIN (SELECT UgyfelID, UgyfelNev, convert(VARCHAR(10),SzulIdo,102) SzulIdo FROM SzeUgyfel) U ON F.Ugyfelid=U.UgyfelID LEFT OUTER JOIN (SELECT UgyfelID, UgyfelNev AS UgyfelNevA, convert(VARCHAR(10),SzulIdo,102) AS SzulIdoA FROM SzeUgyfel) UA ON F.UgyfelTarsID=UA.UgyfelID LEFT OUTER JOIN GyHivKerelemMain K ON F.KerelemID=K.ID  LEFT OUTER JOIN DOLGOZO DO ON DO.DolgozoID=F.UgyintezoID ORDER BY F.RogzitesDatuma DESC";
            try
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // A null selection becomes DBNull, so the ID comparison matches nothing and
                    // the method returns early.
                    SqlParameter[] selectPar = new SqlParameter[] { new SqlParameter("@ID", (object)MyMasterControl.SelectedValue ?? DBNull.Value) };
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(conn, SqlSelectString, selectPar, user: MyMasterPage.TextAdmin);
                    // An empty result returns before DisablePanels and DontesChanged run, so the
                    // panels keep their previous state.
                    if (dt == null || dt.Rows.Count == 0) return; // nem kell ellenőrzés

                    MyUgyAlapAdatok.loadControls(dt);
                    // Taken from the base data after loadControls, so DivEllatas is hidden for
                    // request-only cases before the decision fields are filled.
                    CsakKerelem = MyUgyAlapAdatok.CsakKerelem;
                    loadEllatas(dt);
                }

                if (MyUgyAlapAdatok.Lezarva)
                {
                    MyMasterControl.setVisibleEdit(false);
                    MyMasterControl.setVisibleDelete(false);
                }

            }
            catch (Exception ex)
            {
                // Any load error shows a message. Only admins see the exception rethrown, and the
                // panel handling below is then skipped.
                MyMasterPage.setLBLMessage("Az adatok betöltése sikertelen!");
                if (MyMasterPage.IsAdmin) throw ex;
            }
            // DisablePanels first re-enables whatever an earlier closed record had disabled and
            // then locks again only if this case is closed.
            DisablePanels();
            DontesChanged();
        }

        protected void onPost(object sender, EventArgs e)
        {
            post();
        }

        /// <summary>
        /// Order matters. The request SQL is built, the connection opened and BeforePost checked.
        /// The request row is inserted and its identity kept. The main row is then built from the
        /// base-data fields and the panel fields, with the request ID spliced in, and inserted. The
        /// new ID goes to the session before the master control finishes the post.
        /// </summary>
        private void post()
        {
            #region kerelem
            string kerelemSQL;
            SqlParameter[] kerelemPar = MyUgyAlapAdatok.saveKerelemSQL(out kerelemSQL);
            #endregion

            SqlParameter[] par = null;
            string SQL = "";
            String KerelemID = "";
            String sqlFelvetelID = "";

            try
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    conn.Open();

                    // +++ BEFORE POST
                    if (!BeforePost(conn, null)) return;
                    MyFelulvControls.createUserControls();

                    #region kerelem
                    // An empty request SQL means no request row is inserted, and KerelemID stays
                    // empty.
                    if (kerelemSQL.Trim().Length > 0)
                    {
                        // SELECT @@identity returns the last identity value created on this
                        // connection. It is read as decimal and turned into text, for example
                        // "57".
                        KerelemID = DBFuncs.getValueFromSqlCon<decimal>(conn, kerelemSQL + ";SELECT @@identity", kerelemPar).ToString();
                    }
                    #endregion

                    #region eljárás
                    // For request-only cases the registration date takes the filing date.
                    if (MyUgyAlapAdatok.CsakKerelem) { MyUgyAlapAdatok.NyilvDatum = MyUgyAlapAdatok.IktatasDatum; }

                    TempTables.SqlData SqlAdatok = MyUgyAlapAdatok.getTamogatasPlusData("GyHivOtthonTerTam");
                    // FelvetelID is dropped because the insert creates the key itself.
                    SqlAdatok.remove("FelvetelID");
                    SqlAdatok = SqlAdatok.union(getTamogatas());
                    SqlAdatok.Field.Add("KovFelulVizs");
                    SqlAdatok.FieldText.Add("@KovFelulVizs");
                    Object paramValue = DBNull.Value;
                    // An empty next-review box stores NULL; any other text is sent as a DateTime
                    // parameter.
                    if (MyFelulvControls.GetTextBoxDBKovFelulVizs.Text != "")
                    {
                        paramValue = MyFelulvControls.GetTextBoxDBKovFelulVizs.Text;
                    }
                    SqlAdatok.Par.Add(new SqlParameter() { ParameterName = "@KovFelulVizs", SqlDbType = SqlDbType.DateTime, Size = -1, Value = paramValue });
                    par = SqlAdatok.Par.ToArray();

                    SQL = SqlAdatok.getSQLInsert("GyhivOrokbefogadasElott");
                    if (KerelemID.Length > 0)
                    {
                        // Splices the request ID into the generated text, for example "INSERT INTO
                        // T (A,B) VALUES (@A,@B);" with ID 57 becomes "INSERT INTO T
                        // (A,B,KerelemID) VALUES (@A,@B,57);". This needs the generated SQL to
                        // contain ") VALUES" and ");".
                        SQL = SQL.Replace(") VALUES", ",KerelemID) VALUES").Replace(");", "," + KerelemID + ");");
                    }

                    sqlFelvetelID = DBFuncs.getValueFromSqlCon<decimal>(conn, SQL + ";SELECT @@identity", par).ToString();
                    #endregion

                    // Stored under SESSION_POSTEDNEWID before setPostData and Post run.
                    Session[Szoc.WinIKSZ.SESSION_POSTEDNEWID] = sqlFelvetelID;

                    MyMasterControl.setPostData(conn);
                    MyFelulvControls.removeUserControls(false);
                }

                MyMasterControl.Post(false, true);
                ButtonPost_Click();
            }
            catch (Exception ex)
            {
                // When the request row was written but the main row was not, the request row is
                // deleted again, because both inserts run without a shared transaction. If that
                // delete fails, the error is swallowed.
                if (!string.IsNullOrEmpty(KerelemID) && string.IsNullOrEmpty(sqlFelvetelID))
                {
                    try
                    {
                        string kerelemSQLDel = string.Format("DELETE GyHivKerelemMain WHERE ID={0}", KerelemID);
                        DBFuncs.execSql(kerelemSQLDel);
                    }
                    catch (Exception)
                    {
                        // Az eljárás elmentése nem sikerült, és a kérelem se lett törölve.
                    }
                }

                try
                {
                    // The review controls are removed on the failure path too, and any error while
                    // doing so is ignored. Non-admins get no exception and no message from this
                    // block.
                    MyFelulvControls.removeUserControls(false);
                }
                catch (Exception)
                {
                }

                if (MyMasterPage.IsAdmin) { throw ex; }
            }
        }

        protected void onUpdate(object sender, EventArgs e)
        {
            update();
        }

        private void update()
        {
            #region kerelem
            string kerelemSQL;
            SqlParameter[] kerelemPar = MyUgyAlapAdatok.saveKerelemSQL(out kerelemSQL);
            #endregion

            #region eljárás
            String SQL = "";
            SQL = string.Format("UPDATE GyhivOrokbefogadasElott SET KerelemID=null WHERE ID={0};", MyUgyAlapAdatok.FelvetelID);
            SQL = SQL + kerelemSQL;
            if (kerelemPar != null && kerelemPar.Length > 0)
            {
                // @@identity gives the last identity value created on the connection, which is why
                // this statement has to follow the request SQL inside the same batch.
                SQL = SQL + string.Format("UPDATE GyhivOrokbefogadasElott SET KerelemID=@@identity WHERE ID={0};", MyUgyAlapAdatok.FelvetelID);
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                // +++ BEFORE POST
                if (!BeforePost(conn, MyUgyAlapAdatok.FelvetelID)) return;
                MyFelulvControls.createUserControls();

                // Request-only cases skip the main-field update, so only the KerelemID statements
                // and the request SQL run.
                if (!MyUgyAlapAdatok.CsakKerelem)
                {
                    TempTables.SqlData SqlAdatok = MyUgyAlapAdatok.getTamogatasPlusData("GyHivOtthonTerTam");
                    TempTables.SqlData adatok = SqlAdatok.union(getTamogatas());
                    // These three columns are removed so that the update leaves them unchanged.
                    adatok.remove("EllFormaID", "JogcimID", "FelvetelID");
                    adatok.Field.Add("KovFelulVizs");
                    adatok.FieldText.Add("@KovFelulVizs");
                    Object paramValue = DBNull.Value;
                    if (MyFelulvControls.GetTextBoxDBKovFelulVizs.Text != "")
                    {
                        paramValue = MyFelulvControls.GetTextBoxDBKovFelulVizs.Text;
                    }
                    adatok.Par.Add(new SqlParameter() { ParameterName = "@KovFelulVizs", SqlDbType = SqlDbType.DateTime, Size = -1, Value = paramValue });
                    SQL = SQL + adatok.getSQLUpdate("GyhivOrokbefogadasElott", "ID", MyUgyAlapAdatok.FelvetelID);
                    // Enumerable.Union drops duplicates, and for SqlParameter it compares
                    // references, so only the same parameter object added twice is lost.
                    kerelemPar = kerelemPar != null ? kerelemPar.Union(adatok.Par).ToArray() : adatok.Par.ToArray();
                }

                // The batch always holds at least the KerelemID clearing statement, so it always
                // runs here as a single call with the merged parameters.
                if (SQL.Trim().Length > 0)
                {
                    try
                    {
                        DBFuncs.execSqlcon(conn, SQL, kerelemPar, user: MyMasterPage.TextAdmin);

                        MyMasterControl.setEditData(conn);
                        MyMasterControl.Edit(false);

                        MyFelulvControls.removeUserControls(false);

                        ButtonPost_Click();
                    }
                    catch (Exception ex)
                    {
                        // Admins get the exception rethrown before any message is set; other users
                        // see a save-failed message.
                        if (MyMasterPage.IsAdmin) { throw ex; }
                        MyMasterPage.setLBLMessage("A mentés sikertelen");

                        try
                        {
                            MyFelulvControls.removeUserControls(false);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// The master control deletes the selected record first. Then, on the same connection, the
        /// linked request row is deleted if the loaded base data holds a request ID. Errors are
        /// rethrown only for admins.
        /// </summary>
        private void onDelete(object sender, ImageClickEventArgs e)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    if (conn.State != ConnectionState.Open) conn.Open();

                    MyMasterControl.Delete(conn, true, false, false);

                    // Kérelem törlése
                    if (MyUgyAlapAdatok.KerelemID.Length > 0)
                    {
                        string SQL = "DELETE GyHivKerelemMain WHERE ID=@KerelemID";
                        SqlParameter[] deletePar = new SqlParameter[] { new SqlParameter("@KerelemID", MyUgyAlapAdatok.KerelemID) };
                        DBFuncs.execSqlcon(conn, SQL, deletePar, user: MyMasterPage.TextAdmin);
                    }

                }
            }
            catch (Exception ex)
            {
                if (MyMasterPage.IsAdmin) { throw ex; }
            }
        }

        /// <summary>
        /// Index 0 adds nothing to plusWhere for the order type and decision filters. The state
        /// filter adds a clause only for the values "1" and "2".
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            // üres szukito panel
            DropDownListAllapotFeltetel.SelectedIndex = 0;
            DropDownListDontesFeltetel.SelectedIndex = 0;
            DropDownListElrendelesTipusFeltetel.SelectedIndex = 0;
        }

        private void ButtonDelete_Click(object sender, ImageClickEventArgs e)
        {
            szukitorefresh();
        }

        /// <summary>
        /// Called after a successful post or update. It clears the order type and decision filters
        /// and runs the search again.
        /// </summary>
        private void ButtonPost_Click()
        {
            DropDownListElrendelesTipusFeltetel.SelectedIndex = 0;
            DropDownListDontesFeltetel.SelectedIndex = 0;
            szukitorefresh();
        }

        protected void onCancel(object sender, EventArgs e) { MyMasterControl.Cancel(false, true); }
        protected void onBack(object sender, EventArgs e) { MyMasterControl.Back(false, true); }

        /// <summary>
        /// Stores the grid and its data source in the session under keys built from the
        /// GyhivOrokbefogadasElott identifier, the filter control's ID and the modal flag, then
        /// triggers a search. An empty extra condition leaves the existing WherePlus unchanged.
        /// </summary>
        private void szukitorefresh()
        {
            string Where = plusWhere();
            if (Where.Length > 0)
            {
                SzukitoControlMaster.WherePlus = Where;
            }

            Session[pages.UserControls.SzukitoControl.getSESSION_SzukitoGridView("GyhivOrokbefogadasElott", SzukitoControlMaster.ID, MyMasterControl.isModal())] = GridViewData;
            Session[pages.UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("GyhivOrokbefogadasElott", SzukitoControlMaster.ID, MyMasterControl.isModal())] = dsMaster;

            SzukitoControlMaster.Find_Click();
        }
        #endregion
        #region óvodás adatok összeállítása, betöltése
        /// <summary>
        /// Collects field data from PanelEljarasAdatok first, then extends that same result with
        /// DivEllatas's fields.
        /// </summary>
        private TempTables.SqlData getTamogatas()
        {
            TempTables.SqlData adatok = TempTables.SqlData.dataGenerateRecursive(PanelEljarasAdatok, "GyhivOrokbefogadasElott");
            return TempTables.SqlData.dataGenerateRecursive(DivEllatas, "GyhivOrokbefogadasElott", adatok);
        }
        #endregion
        #region Események
        /// <summary>
        /// Only the values "H" and "K" show the decision section. For example, "H" sets CsakKerelem
        /// to false, and any other value, an empty one included, sets it to true.
        /// </summary>
        private void Meginditva_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownListDB list = (DropDownListDB)sender;
            CsakKerelem = !(new string[] { "H", "K" }).Contains(list.SelectedValue);
        }
        #endregion
        #region Plusz feltételek
        /// <summary>
        /// new_mode has no effect here: every call sets the recorder box to the current user.
        /// </summary>
        private void defaultValue(bool new_mode = true)
        {
            TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
        }

        /// <summary>
        /// Joins the active filter clauses with " AND ". For example, state "2", order type "1" and
        /// decision "2" give "EljarasAllapot='L' AND ElrendelesTip IS NULL AND F.Dontes=1". With
        /// all three at their first entry the result is empty.
        /// </summary>
        private string plusWhere()
        {
            string Where = "";
            #region // beadvány állapot szűkítés
            if (DropDownListAllapotFeltetel.SelectedValue.Equals("1"))
            {
                Where += "EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("2"))
            {
                Where += "EljarasAllapot='L'";
            }
            #endregion
            #region // Elrendelés típus szűkítés
            if (DropDownListElrendelesTipusFeltetel.SelectedIndex > 0)
            {
                if (Where.Length > 0) { Where += " AND "; }

                if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("1"))
                {
                    Where += "ElrendelesTip IS NULL";
                }
                else if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("2"))
                {
                    Where += "ElrendelesTip IS NOT NULL AND ElrendelesTip='I'";
                }
            }
            #endregion
            #region // Döntés szűkítése
            if (DropDownListDontesFeltetel.SelectedIndex > 0)
            {
                if (Where.Length > 0) { Where += " AND "; }

                if (DropDownListDontesFeltetel.SelectedValue.Equals("1"))
                {
                    Where += "F.Dontes=0";
                }
                else if (DropDownListDontesFeltetel.SelectedValue.Equals("2"))
                {
                    Where += "F.Dontes=1";
                }
            }
            #endregion

            return Where;
        }
        #endregion
        #region Postolás elötti ellenörzés

        /// <summary>
        /// Returning false makes post or update stop before anything is saved, with a message on
        /// the master page. The decision filter is first set to index 0 when a decision is picked
        /// and to index 1 when it is not. Request-only cases skip all the remaining checks.
        /// </summary>
        private bool BeforePost(SqlConnection con, string selectID)
        {
            if (DropDownListDBDontes.SelectedIndex > 0)
            {
                DropDownListDontesFeltetel.SelectedIndex = 0;
            }
            else
            {
                DropDownListDontesFeltetel.SelectedIndex = 1;
            }

            if (!CsakKerelem)
            {
                if (DropDownListHatTipus.SelectedIndex == 0)
                {
                    MyMasterPage.setLBLMessage("Kötelező megadni az 'A döntés formája' beviteli mezőt!");
                    return false;
                }

                if (DropDownListDBDontes.SelectedIndex == 0)
                {
                    MyMasterPage.setLBLMessage("Kötelező megadni a 'Döntés' beviteli mezőt!");
                    return false;
                }

                DateTime nyilvDatum, hatKelte;
                // Skipped when either date is missing or cannot be parsed; it rejects only when
                // the registration date is later than the decision date.
                if (DateTime.TryParse(MyUgyAlapAdatok.NyilvDatum, out nyilvDatum) && DateTime.TryParse(InputDateHatarozatKelte.GetTextBoxDB.Text, out hatKelte) && nyilvDatum > hatKelte)
                {
                    MyMasterPage.setLBLMessage("'A beérkezés időpontja' nem lehet nagyobb mint a 'Határozat kelte'!");
                    return false;
                }

                // Requires the decision date to be no later than the final date. The check runs
                // only when the final date is filled in.
                if (InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatKelte.GetTextBoxDB.Text) > DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text))
                {
                    MyMasterPage.setLBLMessage("'A határozat kelte' nem lehet nagyobb mint a 'Határozat végleges'!");
                    return false;
                }


                // Requires the final date to be no later than the effective date, and runs only
                // when both are filled in.
                if (InputDateMegszKelte.GetTextBoxDB.Text.Length > 0 && InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text) > DateTime.Parse(InputDateMegszKelte.GetTextBoxDB.Text))
                {
                    MyMasterPage.setLBLMessage("'A határozat véglegesége' nem lehet nagyobb mint az eljárás 'Hatálya'!");
                    return false;
                }

                // The first search finds overlapping records with Dontes 0. The one below finds
                // records with Dontes 1 whose final date is under a year before this one. Both
                // pass the record's own ID so that an edit does not clash with itself; on insert
                // the ID is null.
                bool found = findItem(con, selectID, InputDateHatarozatJogeros.GetTextBoxDB.Text, true, TextBoxInPairsUgyfelID.TextId, TextBoxInPairsUgyfelTarsID.TextId);
                if (!found) 
                {
                    return false;
                }

                // Véglegesség 1 év alatt
                found = findItem(con, selectID, InputDateHatarozatJogeros.GetTextBoxDB.Text, false, TextBoxInPairsUgyfelID.TextId, TextBoxInPairsUgyfelTarsID.TextId);
                if (!found)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
        #region Resetek
        /// <summary>
        /// Both data panels are reset with mode 1 before the recorder is set. The method always
        /// returns true.
        /// </summary>
        private bool resetControls()
        {
            Classes.Controls_Muveletek.ControlDefaultRecursive(PanelEljarasAdatok, 1);
            Classes.Controls_Muveletek.ControlDefaultRecursive(DivEllatas, 1);
            defaultValue();

            return true;
        }
        #endregion

        /// <summary>
        /// Megnézi, hogy van-e az ügyfelekre ütköző eljárás.
        /// all=TRUE: a véglegesség dátumára már érvényes, alkalmas döntésű eljárás
        /// all=FALSE: alkalmatlan döntésű eljárás véglegességétől számított 1 éven belüli időpont
        /// </summary>
        /// <param name="con"></param>
        /// <param name="felvetelid"></param>
        /// <param name="jogero"></param>
        /// <param name="all">TRUE: érvényes eljárás keresése; FALSE: 1 éven belüli alkalmatlanság keresése</param>
        /// <param name="ugyfelID"></param>
        /// <returns>FALSE: ha ütköző eljárást talált; TRUE: egyébként</returns>
        private bool findItem(SqlConnection con, string felvetelid, string jogero, bool all, params string[] ugyfelID)
        {
            // With the checkbox cleared, every conflict check passes without a query.
            if (!GraphicalCheckBoxUgyfeletNez.Checked)  // NEM kell ujrahatarozat eltiltas
            {
                return true;
            }

            string sql;
            // The excluded ID goes into the SQL as text. Int32.Parse lets only a numeric ID
            // continue; otherwise admins get an exception and other users pass.
            string selectID_where = string.IsNullOrEmpty(felvetelid) ? "" : " AND ID!=" + felvetelid;
            if (selectID_where.Length > 0)
            {
                try
                {
                    Int32.Parse(felvetelid);
                }
                catch (Exception)
                {
                    if (MyMasterPage.IsAdmin)
                    {
                        throw new Exception("Nem adta át a selectedID-t!");
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // An empty ID array throws for admins and passes for other users.
            if (ugyfelID == null || ugyfelID.Length == 0)
            {
                if (MyMasterPage.IsAdmin)
                {
                    throw new Exception("Az ügyfél tömb tök üres!");
                }
                else
                {
                    return true;
                }
            }

            // Names parameters by running count and skips empty IDs. IDs "5","","9" give
            // @UgyfelID0 and @UgyfelID1 and the clause " AND (UgyfelID IN (@UgyfelID0,@UgyfelID1)
            // OR UgyfelTarsID IN (@UgyfelID0,@UgyfelID1))", matching either party column.
            List<SqlParameter> ugyfelPar = new List<SqlParameter>();
            string UGYFELSQLSTRING = "";
            foreach (string ID in ugyfelID)
            {
                if (!string.IsNullOrEmpty(ID))
                {
                    string parName = "@UgyfelID" + ugyfelPar.Count;
                    ugyfelPar.Add(new SqlParameter(parName, ID));
                    UGYFELSQLSTRING = UGYFELSQLSTRING + parName + ",";
                }
            }
            UGYFELSQLSTRING = string.Format(" AND (UgyfelID IN ({0}) OR UgyfelTarsID IN ({0}))", UGYFELSQLSTRING.Substring(0, UGYFELSQLSTRING.Length - 1));

            try
            {
                // An empty or unparsable final date fails here, so for non-admin users the
                // conflict check passes when no final date is entered.
                DateTime.Parse(jogero);
            }
            catch (Exception)
            {
                if (MyMasterPage.IsAdmin)
                {
                    throw new Exception("A Véglegesség nem rendes dátum!");
                }
                else
                {
                    return true;
                }

            }

            ugyfelPar.Add(new SqlParameter("@Jogero", jogero));

            if (all)
            {
                // Finds records with Dontes 0 whose range from HatJogero to MegszKelte contains
                // the new final date. A null MegszKelte is replaced by a fixed late date, so
                // open-ended records count as still in force.
                sql = string.Format("SELECT * FROM GyhivOrokbefogadasElott WHERE HatJogero IS NOT NULL AND Dontes=0 "
                                            + "AND @Jogero BETWEEN HatJogero AND ISNULL(MegszKelte,'2900.12.31'){0}{1}",
                                            selectID_where, UGYFELSQLSTRING);
            }
            else
            {
                // Finds records with Dontes 1 where the new final date is before that record's
                // HatJogero plus one year. For example, a HatJogero in March and a new final date
                // in January of the following year match and block the save.
                sql = string.Format("SELECT * FROM GyhivOrokbefogadasElott WHERE HatJogero IS NOT NULL AND Dontes=1 "
                                            + "AND @Jogero<DATEADD(YEAR,1, ISNULL(HatJogero,'2900.12.31')){0}{1}",
                                         selectID_where, UGYFELSQLSTRING);
            }

            try
            {
                DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, ugyfelPar.ToArray());
                // Any matching row shows the message for the chosen mode and rejects the save.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (all)
                    {
                        MyMasterPage.setLBLMessage(string.Format("Ugyanerre az időszakra már van az adott ügyfélre örökbefogadás előtti eljárás!"));
                        return false;
                    }
                    else
                    {
                        MyMasterPage.setLBLMessage("Alkalmatlanság megállapítása esetén új eljárás a határozat véglegességre emelkedésétől számított 1 éven belül nem indítható!");
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // If the query fails, admins get an exception holding the SQL text; other users
                // continue to the accepting return below.
                if (MyMasterPage.IsAdmin)
                {
                    throw new Exception(string.Format("Hibás lekérdezés: {0}", sql));
                }
            }

            return true; // OK - nincs ütköző ügyfél.
        }
    

        #region Döntés,Hosszabbítás
        private void DropDownListDBDontes_SelectedIndexChanged(object sender, EventArgs e)
        {
            DontesChanged();
        }

        /// <summary>
        /// PanelElrendelesTip is shown only when the decision value is "0" and hidden for any other
        /// value, including an empty one.
        /// </summary>
        private void DontesChanged()
        {
            if (DropDownListDBDontes.SelectedValue.Equals("0"))
            {
                PanelElrendelesTip.Visible = true;
            }
            else
            {
                PanelElrendelesTip.Visible = false;
            }
        }

        private void DropDownListHosszabbDontes_SelectedIndexChanged(object sender, EventArgs e)
        {
            HosszabbDontesChanged();
        }

        /// <summary>
        /// PanelHosszHataly is hidden only for the value "U"; every other value, an empty one
        /// included, shows it.
        /// </summary>
        private void HosszabbDontesChanged()
        {
            if (!DropDownListHosszabbDontes.SelectedValue.Equals("U"))
            {
                PanelHosszHataly.Visible = true;
            }
            else
            {
                PanelHosszHataly.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Calls EnablePanels first so that a previously closed record's locking does not carry
        /// over. It then locks only closed cases, storing the list returned by DisabledDataPanels
        /// in ViewState and marking the record as closed on the master control.
        /// </summary>
        private void DisablePanels()
        {
            EnablePanels();
            if (!MyUgyAlapAdatok.Lezarva) return;
            this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = Fuggvenyek.Control_Functions.DisabledDataPanels(panels, true);
            MyMasterControl.setLezartRec();
        }

        /// <summary>
        /// Does nothing when no list is stored. Otherwise it re-enables the listed controls and
        /// clears the entry, so a second call is harmless.
        /// </summary>
        private void EnablePanels()
        {
            if (this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] == null) return;
            Control_Functions.EnabledDataPanels((List<string>)this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET], panels, true);
            this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = null;
        }

        #region Vezérlő események
        /// <summary>
        /// Unlocks the panels whenever the user leaves a record through cancel, back or the return
        /// button.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            EnablePanels();
        }
        #endregion
    }
}
