/*
 * Code-behind for an ASP.NET page that lists records through the master page's MasterControl and
 * edits one record whose fields sit in PanelAdatok and in several sub-panels and user controls.
 * Page_Load runs on every request: on first load it fills the dropdowns, and on every load it
 * registers three temp-table grids and attaches the New, Post, Edit, Select and back handlers.
 * OnSelect, OnEdit and OnPost each open a SqlConnection and call createUserControls to pull the
 * sub-panel controls into PanelAdatok. MasterControl then reads or writes the row, and
 * removeUserControls runs afterwards, so those two calls must bracket every master operation.
 * OnPost first stores a request record and keeps its id in ViewState, then, once the main row
 * succeeds, adds an event row and optional sibling rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using AjaxControlToolkit;
using kozszolgalati.pages.Szoc;
using kozszolgalati.Classes;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.UserControls;
using System.Data.Common;
using Fuggvenyek;
using static kozszolgalati.Extensions;
using static Fuggvenyek.Constants;
using BelneDex;
using static Fuggvenyek.DBFuncs;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class UtoGond : System.Web.UI.Page, IIntezkedesMain
    {
        /// <summary>
        /// Set at the start of every Page_Load; every handler below depends on these two being
        /// assigned first.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        public string getID()
        {
            // Delegates to the master control, so the id is whatever row the master grid currently
            // has selected.
            return MyMasterControl.getSelectedID();
        }

        // IIntezkedesMain
        public int getIntezkedesKod()
        {
            // A constant 0 for this page, whatever record is loaded.
            return 0;
        }

        /// <summary>
        /// Each From/To pair holds the control lists produced by createUserControls. They stay
        /// alive only until removeUserControls hands them back, so the two calls must run in that
        /// order within one request.
        /// </summary>
        private List<Control> FromMyHat = null, ToMyHat = null;
        private List<Control> FromMyUgy = null, ToMyUgy = null;
        private List<Control> FromMyMegsz = null, ToMyMegsz = null;
        private List<Control> FromAdatok1 = null, ToAdatok1 = null;

        /// <summary>
        /// Handlers are attached on every request, postbacks included, because ASP.NET does not
        /// keep event subscriptions between requests. They must exist before control events are
        /// raised.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            if (!IsPostBack)
            {
                // Munkapanelok maximalizálásának beállítása
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                GyHivCommon.setGridMegnevezesek(GridViewData);
            }

            // Szűrők előkészítése, Munkalista feltöltése:
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivUtogondozoiMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            // Shows the return button only when the page is modal and was opened straight into
            // editing.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            if (!IsPostBack)
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);

                Control_Functions.fillControlWithArray2(DropDownListElhelyezes_, ListaData.Utogondozas.ELhelyezes, false, false, string.Empty);
                Control_Functions.fillControlWithArray2(DropDownListElhTipus_, ListaData.NevelesbeVetel.GondSzuks, false, false, string.Empty);
                InputDropDownJogcim_.loadFromArray(ListaData.Utogondozas.Jogcime, false, string.Empty);
                Control_Functions.fillControlWithArray2(DropDownListStatMegszOka, ListaData.Utogondozas.StatMegszoka, false, false, string.Empty);
            }

            //Temp tábla alapú panelek inicializálása
            bool allow_edit = MyMasterPage.getMasterControl().isModal();

            TemCoApusDijfizus.initPage(PaApusDijfizus, MyMasterPage, allow_edit, null, null, false, null);
            // Each temp table is registered with its grid id, data source, table name, foreign-key
            // column and "ID" key, so the master control can save it together with the main
            // record.
            MyMasterControl.putListTempTable(new TempOperation(TaPaApusDijfizus.ID, TemCoApusDijfizus, dsApusDijfizus, "GyHivUtoGondApusDijfizus", "FKID1", "ID", MyMasterPage, allow_edit));

            TemCoAnyusDijfizus.initPage(PaAnyusDijfizus, MyMasterPage, allow_edit, null, null, false, null);
            MyMasterControl.putListTempTable(new TempOperation(TaPaAnyusDijfizus.ID, TemCoAnyusDijfizus, DSAnyusDijfizus, "GyHivUtoGondAnyusDijfizus", "FKID2", "ID", MyMasterPage, allow_edit));

            TCUtoGondH.initPage(PaUtoGondH, MyMasterPage, allow_edit, null, null, false, null);
            MyMasterControl.putListTempTable(new TempOperation(TabPanelHosszabbit.ID, TCUtoGondH, DSUtoGondH, "GyHivUtoGondozasHosszabbitasok", "FKHID", "ID", MyMasterPage, allow_edit));


            //Kontrolok inicializálása

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            MyUgyAdatFej.KerelemInit(this.Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(Adatok1Panel, MyHatarozatAdatai.AdatPanel, MyMegszAdatai.AdatPanel);
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange);
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange);

            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false);
            MyApaAdatok.init(this, PanelAdatok, null, false);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // Az UgyfelID-nal meghívjuk az UgyfelAdatok menüpontot controlként

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, null, null, null, true);

            // The same browse button gets both the browse and the delete handler, which are told
            // apart by the last flag passed to addEventToControl.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelDelete), true);

            BrowseControlElhelyezesTermIDBrowse.setTargetMyControl(TextBoxInPairsElhelyezesTermID_);
            BrowseControlElhelyezesTermIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnElhTermBrowse);
            BrowseControlElhelyezesNemTermIDBrowse.setTargetMyControl(TextBoxInPairsElhelyezesNemTermID_);
            BrowseControlElhelyezesNemTermIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnElhNemTermBrowse);
            BrowseControlGondnokID.setTargetMyControl(TextBoxInPairsGondnokID_);
            BrowseControlGondnokID.getImageButtonBrowse().Click += new ImageClickEventHandler(OnGondnoksagBrowse);

            DropDownListElhelyezes_.SelectedIndexChanged += new EventHandler(DropDownListElhelyezes__SelectedIndexChanged);

            GraphicalCheckBoxCselKepKorlatozo_.CheckedChanged += new EventHandler(OnCselKepKorlatozo);
            GraphicalCheckBoxKizaroGondnoksag_.CheckedChanged += new EventHandler(OnCselKepKizaro);
            //
            MyMasterControl.addToAllEvents(new ImageClickEventHandler(szinez), new GridViewSortEventHandler(szinez), new EventHandler(szinez));
            GridViewData.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);
            // Colours the grid on every load. RowDataBound recolours rows bound later in the
            // request.
            szinez(null, null);
            //

            TCUtoGondH.ButtonSave.Click += new ImageClickEventHandler(OnUtoGondH);

            //REfresh, hogy az arrayFill miatt az első tételt mutassa:
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                // On the first modal edit-first load, the selection handler runs once to load the
                // preselected record into the panels.
                OnSelect(null, null);
            }
        }

        /// <summary>
        /// LoadComplete fires after the postback event handlers, so the date checked here is the
        /// one that OnSelect or OnNew has just loaded. For example, a HKelte in 2017 gives all
        /// three labels "Jogerős:", while 2018 or later gives "Végleges:". An empty date leaves the
        /// labels unchanged.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateHKelte.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateHKelte.Date.Year < 2018)
                { InputDateHJogero.LabelDate = "Jogerős:"; }
                else
                { InputDateHJogero.LabelDate = "Végleges:"; }

                if (InputDateHKelte.Date.Year < 2018)
                { InputDateApaHatJogeros.LabelDate = "Jogerős:"; }
                else
                { InputDateApaHatJogeros.LabelDate = "Végleges:"; }

                if (InputDateHKelte.Date.Year < 2018)
                { InputDateAnyaHatJogeros.LabelDate = "Jogerős:"; }
                else
                { InputDateAnyaHatJogeros.LabelDate = "Végleges:"; }
            }
        }
        /// <summary>
        /// Runs after the extension grid's save button so the expiry box follows the newly saved
        /// rows.
        /// </summary>
        private void OnUtoGondH(object sender, EventArgs e)
        {
            loadUtoGondLejarat();
        }
        /// <summary>
        /// Puts the greatest non-null HDatum among the extension rows into TBLejarat. The box is
        /// left empty when there are no rows or all dates are null.
        /// </summary>
        private void loadUtoGondLejarat()
        {
            DataRowCollection rows = TCUtoGondH.getDataTable().Rows;
            string maxDate = "1900.01.01";
            if (rows != null && rows.Count > 0)
            {
                foreach (DataRow row in rows)
                {
                    // Deleted rows are skipped because reading a field of a deleted DataRow
                    // throws.
                    if (row.RowState.Equals(DataRowState.Deleted)) continue;
                    // The comparison is between strings, so the latest date wins only when ToStr
                    // yields a year-first form like the "1900.01.01" seed. For example, with rows
                    // 2020.03.01 and 2021.01.15, the result is "2021.01.15".
                    if (row["HDatum"] != DBNull.Value && maxDate.CompareTo(((DateTime)row["HDatum"]).ToStr(true, false)) < 0)
                    {
                        maxDate = ((DateTime)row["HDatum"]).ToStr(true, false);
                    }
                }
            }
            // The seed is never a real result; if it survives, no date was found.
            if (maxDate.Equals("1900.01.01")) maxDate = string.Empty;
            TBLejarat.Text = maxDate;
        }
        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The sibling check is offered only when the multi-child switch is on and the post
            // button is visible. It is filled for the chosen client and cleared when no client is
            // chosen.
            MyTesokCheck.Visible = (GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible);
            if (!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID");
            else
                MyTesokCheck.clear();
        }
        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }
        /// <summary>
        /// Puts the browse control into browse mode, preloads its filter with the client key, and
        /// opens a 1000×670 popup that writes the chosen id back into the target text box.
        /// </summary>
        private void OnElhTermBrowse(object sender, ImageClickEventArgs e)
        {
            BrowseControlElhelyezesTermIDBrowse.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(this.Page, TextBoxInPairsElhelyezesTermID_, GyHivCommon.PK_UGYFEL, string.Empty);
            BrowseControlElhelyezesTermIDBrowse.browseWindow(this.Page, sender, GyHivCommon.PAGE_UGYFEL, PanelAdatok, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsElhelyezesTermID_, null, null
                , MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }
        private void OnElhNemTermBrowse(object sender, ImageClickEventArgs e)
        {
            BrowseControlElhelyezesNemTermIDBrowse.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(this.Page, TextBoxInPairsElhelyezesNemTermID_, GyHivCommon.PK_UGYFEL, string.Empty);
            // Same flow as the browse above, but the popup is the legal-entity page and uses
            // TABLE_JOGISZ.
            BrowseControlElhelyezesNemTermIDBrowse.browseWindow(this.Page, sender, Fuggvenyek.DBFuncs.getMenuIkszUrlModal(PAGEID_JOGISZEMELY), PanelAdatok, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsElhelyezesNemTermID_, null, null
                , MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }
        /// <summary>
        /// The two checkboxes are kept mutually exclusive: ticking one clears the other. The
        /// gondnok fields are shown only while the ticked box stays checked.
        /// </summary>
        private void OnCselKepKizaro(object sender, EventArgs e)
        {
            GraphicalCheckBoxCselKepKorlatozo_.Checked = false;
            Control_Functions.setControlsVisible(GraphicalCheckBoxKizaroGondnoksag_.Checked, BrowseControlGondnokID, LabelGondnokID, TextBoxInPairsGondnokID_);
        }
        private void OnCselKepKorlatozo(object sender, EventArgs e)
        {
            GraphicalCheckBoxKizaroGondnoksag_.Checked = false;
            Control_Functions.setControlsVisible(GraphicalCheckBoxCselKepKorlatozo_.Checked, BrowseControlGondnokID, LabelGondnokID, TextBoxInPairsGondnokID_);
        }
        private void OnGondnoksagBrowse(object sender, ImageClickEventArgs e)
        {
            BrowseControlGondnokID.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(this.Page, TextBoxInPairsGondnokID_, GyHivCommon.PK_UGYFEL, string.Empty);
            // Same popup flow as the placement browses, but it uses the gondnok page.
            BrowseControlGondnokID.browseWindow(this.Page, sender, GyHivCommon.PAGE_GONDNOK, PanelAdatok, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsGondnokID_, null, null
                , MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }
        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void DropDownListElhelyezes__SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the placement-type list with different arguments from the first fill in
            // Page_Load, then resets it to its first entry.
            Control_Functions.fillControlWithArray2(DropDownListElhTipus_, ListaData.NevelesbeVetel.GondSzuks, true, " NKS");
            DropDownListElhTipus_.SelectedIndex = 0;
            ElhelyezesVisibilities();
        }

        // Visszaugrás az alap főablakra
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Closes the window only when the page was opened directly for editing; otherwise the
            // event has no page-level effect here.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }
        // Create eseménykezelő
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // Removing the remembered request id here is what makes the next OnPost start from an
            // empty id.
            ViewState.Remove("UjKerelemID");
            // A Kérelem control alapállapota
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();

            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();

            using (SqlConnection SQLConn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!SQLConn.State.Equals(ConnectionState.Open))
                {
                    SQLConn.Open();
                }
                MyUgyfelAdatok.loadFromTextBoxDB(SQLConn);
            }
            // Clears Adatok1Panel's fields, resets the placement dropdown to its first entry, and
            // runs its change handler so the type list and browse fields match that entry.
            TempTables.clearPanelsContent(Adatok1Panel);
            PanelVisibilities();
            DropDownListElhelyezes_.SelectedIndex = 0;
            DropDownListElhelyezes__SelectedIndexChanged(null, null);
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;

        } // OnNew
        // Select kezelő
        private void OnSelect(object sender, EventArgs e)
        {
            // The sub-panel controls are moved into PanelAdatok before SelectedIndex fills the
            // panel, and removed again afterwards with true rather than the false used by OnEdit
            // and OnPost.
            createUserControls();
            using (SqlConnection SQLConn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!SQLConn.State.Equals(ConnectionState.Open))
                {
                    SQLConn.Open();
                }
                MyMasterControl.SelectedIndex(SQLConn, new Panel[] { PanelAdatok }, null); // 2. paraméter: null-ra állítja az összes textBox-ot!
                MyUgyfelAdatok.loadFromTextBoxDB(SQLConn);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, SQLConn);
                removeUserControls(true);
                MyUgyAdatFej.refresh();
                szinez(null, null);
                // Reloads the extension grid for the selected record before the expiry date is
                // recomputed from it below.
                TempControl.TempControlGridInitManual(SQLConn, MyMasterPage, TabPanelHosszabbit, null);
            }

            loadUtoGondLejarat();

            // The change handler refills the type list and resets it to index 0, so the loaded
            // value is saved first and put back afterwards.
            string elhelyezési_mod = DropDownListElhTipus_.SelectedValue;
            DropDownListElhelyezes__SelectedIndexChanged(null, null);
            DropDownListElhTipus_.SelectedValue = elhelyezési_mod;

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            PanelVisibilities();
        }

        // Edit eseménykezelő
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // Copies client data into the bound text box so Edit writes it with the record.
            MyUgyfelAdatok.saveToTextBoxDB();
            using (SqlConnection SQLConn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                SQLConn.Open();
                // Saves the request under its current id and stores the returned id, which Edit
                // then persists with the record.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, SQLConn);
                MyUgyAdatFej.refresh();
                createUserControls();
                MyMasterControl.Edit(SQLConn);
                removeUserControls(false);
            }
            // Closes the window only when editing succeeded; after a post error the page stays
            // open with the data.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }

        } // OnEdit
        // Post eseménykezelő
        private void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Copies client data into the bound text box so that Post writes it with the record.
            MyUgyfelAdatok.saveToTextBoxDB();
            using (SqlConnection SQLConn = new SqlConnection(ConnS_Func_Ret()))
            {
                SQLConn.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, SQLConn);
                // Keeping the id in ViewState lets a retried post after an error reuse the same
                // request.
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;
                createUserControls();
                MyMasterControl.Post(SQLConn);
                removeUserControls(false);

                // When the post fails, no event row is written, siblings are not processed, and
                // the window stays open.
                if (MyMasterControl.IsPostError) return;

                // Records an event row keyed by the new record id under the "UtoGondID" column.
                execSqlcon(SQLConn, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "UtoGondID"));
                // Sibling rows are written only when the check holds entries, and they are linked
                // to the same new id.
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(SQLConn, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty, "UtoGondID", MyMasterControl, false);
                }
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }

        } // OnPost

        /// <summary>
        /// Must run before any MasterControl read or write that should see the sub-panel fields.
        /// The out lists are kept in the fields for removeUserControls.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);
            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
        }
        /// <summary>
        /// Returns every control moved by createUserControls, passing KellMentes to each
        /// TempTables.removeControls call.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
        }

        public void szinez(object sender, EventArgs e)
        {
            GyHivCommon.szinezes(GridViewData);
        }
        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        /// <summary>
        /// Recomputes panel visibility from the header controls. The gondnok fields are shown when
        /// either guardianship checkbox is ticked.
        /// </summary>
        public void PanelVisibilities()
        {
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adatok1Panel, null);
            Control_Functions.setControlsVisible((GraphicalCheckBoxKizaroGondnoksag_.Checked || GraphicalCheckBoxCselKepKorlatozo_.Checked), BrowseControlGondnokID, LabelGondnokID, TextBoxInPairsGondnokID_);
        }
        /// <summary>
        /// For example, value "S" (at a non-zero index) shows the term browse, while "O" or "F"
        /// show the non-term browse, because Contains tests for a substring of "OF". The shared
        /// label is visible whenever either pair is.
        /// </summary>
        private void ElhelyezesVisibilities()
        {
            Control_Functions.setControlsVisible((DropDownListElhelyezes_.SelectedIndex != 0 && DropDownListElhelyezes_.SelectedValue == "S"), TextBoxInPairsElhelyezesTermID_, BrowseControlElhelyezesTermIDBrowse);
            Control_Functions.setControlsVisible((DropDownListElhelyezes_.SelectedIndex != 0 && "OF".Contains(DropDownListElhelyezes_.SelectedValue)), TextBoxInPairsElhelyezesNemTermID_, BrowseControlElhelyezesNemTermIDBrowse);
            LabelElhelyezesTermID.Visible = TextBoxInPairsElhelyezesTermID_.Visible || TextBoxInPairsElhelyezesNemTermID_.Visible;
        }
    }
}
