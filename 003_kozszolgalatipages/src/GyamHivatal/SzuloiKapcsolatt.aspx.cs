/*
 * Drives a web form for records about parents' contact with a child: a master grid lists records,
 * and a detail panel built from several user controls edits the selected record, its fines and its
 * related sub-tables. Page_Load wires the master control's New, Post, Edit, Select and
 * Cancel/Back/Return buttons to the handlers here. Select, Edit and Post each copy the user
 * controls' fields into PanelAdatok with createUserControls so the master control reads or writes
 * them with the record, and then undo the copy with removeUserControls. Closed cases have their
 * panels disabled, and the list of disabled controls is kept in ViewState for EnablePanels to
 * restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using AjaxControlToolkit;
using System.Drawing;
using System.Data.SqlClient;
using kozszolgalati.Classes;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class SzuloiKapcsolatt : System.Web.UI.Page, IIntezkedesMain, kozszolgalati.pages.Common.ILezarhatoAdatok, GyamHivatal.Common.IFillDataOnState
    {
        #region defs
        /// <summary>
        /// Hold the controls moved by createUserControls, as from/to pairs, so that
        /// removeUserControls can undo the move; they are null until createUserControls runs in the
        /// same request.
        /// </summary>
        List<Control> FromMyHat = null;
        List<Control> ToMyHat = null;
        List<Control> FromMyUgy = null;
        List<Control> ToMyUgy = null;
        List<Control> FromAdatok1 = null;
        List<Control> ToAdatok1 = null;
        #endregion defs
        #region methods
        /// <summary>
        /// Assigned at the start of every Page_Load; all the handlers below rely on these two
        /// references.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Set on every load to PanelAdatok and PanelBirsagok; DisablePanels and EnablePanels lock
        /// and unlock exactly these panels.
        /// </summary>
        private Panel[] panels = null;
        public string getID()
        {
            // Returns the ID that the master control reports as selected.
            return MyMasterControl.getSelectedID();
        }
        public int getIntezkedesKod()
        {
            // Always returns 0 on this page.
            return 0;
        }
        /// <summary>
        /// Lists the panels whose controls the master control loads and saves. SelectedIndex, Edit
        /// and Post in the handlers receive it. It is PanelAdatok plus four panels of
        /// MyKozvetitoiEljaras, and a fresh array is built on each read.
        /// </summary>
        public Panel[] PostPanel
        {
            get
            {
                return new Panel[] { PanelAdatok, MyKozvetitoiEljaras.GetPanelKozvetitoiEljaras, MyKozvetitoiEljaras.GetPanelKozvetitoiEljarasSub, MyKozvetitoiEljaras.GetPanelKozvetitoiEljarasKltsg, MyKozvetitoiEljaras.GetPanelKozvetitok };
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The page must run under this master type; the cast throws otherwise.
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            Constans.NUMBER_PLUS(FilteredTextBoxExtenderIsmetlSzama_);
            // The dropdown lists are also refilled on a postback if the first one arrived empty,
            // so a lost list is rebuilt before its value is read.
            if (!IsPostBack || DropDownListKapcstJogosult_.Items.Count == 0)
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);
                GridViewData.SetColumnHeaderText("UgyfelNev", "Gyermek neve");
                this.DropDownListKapcstJogosult_.fillControlWithArray2(ListaData.SzuloiKapcsolattartas.KapcstJogosult, false, false, "");
                this.DropDownListKapcstSzab_.fillControlWithArray2(ListaData.SzuloiKapcsolattartas.KapcstSzabalyoz, false, false, "");
                this.DropDownListIntezkedes_.fillControlWithArray2(ListaData.SzuloiKapcsolattartas.Intezkedes, false, false, "");
                this.DropDownListIntezkedes2_.fillControlWithArray2(ListaData.SzuloiKapcsolattartas.Intezkedes2, false, false, "");
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivSzuloiKapcsolatt", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal())
            {
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                {
                    MyMasterControl.getReturnButton().Visible = true;
                }
            }

            // Handlers do not survive a postback, so they are attached again on every load. Each
            // disable call runs before the page's own handler is attached to the matching button
            // or grid.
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

            TempControlBirsagok.disableSaveHandler();
            TempControlBirsagok.ButtonSave.Click += new ImageClickEventHandler(OnBirsagSave);


            DropDownListKapcstJogosult_.SelectedIndexChanged += new EventHandler(DropDownListKapcstJogosult__SelectedIndexChanged);
            this.DropDownListIntezkedes2_.SelectedIndexChanged += new EventHandler(OnSelectInt2);

            this.MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange);
            this.MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange);
            // The user controls below get the page, the data panel and the master page. The
            // mother's control is also handed the father's control.
            MyUgyAdatFej.KerelemInit(this.Page, this.PanelAdatok, this.MyMasterPage);
            this.MyUgyAdatFej.GetPopup.Caption = "Kérelmező kijelölése";

            MyAnyaAdatok.init(this, MyApaAdatok, this.PanelAdatok, null);
            MyApaAdatok.init(this.Page, this.PanelAdatok, null);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyKepviseloAdatai.init(this.Page, this.PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai2.init(this.Page, this.PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);

            // The client control is linked to the mother, father and both representative controls
            // and to the child's place text box, and it loads them from the hidden ID box
            // TextBoxDBUgyfelID.
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, this.MyMasterPage, this.PanelAdatok, this.MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, TextBoxDBGyermekHelye, MyKepviseloAdatai2, true);
            MyKapcsJogosult.init(TextBoxDBKapcstJogosultID, this.Page, this.MyMasterPage, this.PanelAdatok, null);
            MyKapcsJogosult.GetPopup.Caption = "Kapcsolattartásra jogosult kijelölés";

            // The client browse button gets two handlers through the master control:
            // OnUgyfelBrowse fills the MyTesokCheck list, and OnUgyfelDelete hides it.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelDelete), true);

            // The complainant picker writes into TextBoxInPairsPanaszTevo_ against the client
            // table. OK reloads the read-only complainant detail boxes, and delete clears the pair
            // and then reloads them as empty.
            PopupPanasztevo.myInit(BrowseButtonPanaszTevo_Browse, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsPanaszTevo_, GyHivCommon.PK_UGYFEL, new Panel[] { this.Adatok1Panel} );
            PopupPanasztevo.ButtonOK.Click += new ImageClickEventHandler(onPanasztevoBrowse);
            BrowseButtonPanaszTevo_Browse.ImageDeleteButton.Click += new ImageClickEventHandler(onPanasztevoDelete);

            panels = new Panel[] { this.PanelAdatok, this.PanelBirsagok };
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // Rows are recoloured after every master-control event and once now, so the grid is
            // coloured even when no event fires.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);
            szinez(null, null);

            bool IsModal = MyMasterPage.getMasterControl().isModal();
            TempControlBirsagok.initPage(PanelBirsagok, MyMasterPage, IsModal, null, null, MyUgyAdatFej.IsLezart);
            // Registers the fines tab as a temporary child table keyed by FKID to the record's ID,
            // so the master control can handle it with the record.
            MyMasterControl.putListTempTable(new TempOperation(TabPanelBirsagok.ID, TempControlBirsagok, DSBirsagok, "GyHivKapcstBirsagok", "FKID", "ID", MyMasterPage, IsModal));

            // The pre-hearing sub-control links its rows to the record through the
            // SzuloiKapcsolattID column.
            ElovezetesParams ep = new ElovezetesParams()
            {
                GetDataSource = DSElovezetes
                , GetForeignKeyName = "SzuloiKapcsolattID"
                , GetMasterControl = MyMasterControl
                , GetMasterPage = MyMasterPage
                , GetTabPanel = TabPanelElovezetes
                , GetTempControl = TempControlElovezetes
                , IsModal = IsModal
            };
            this.MyElovezetesControl.init(ep);

            // On a first load, a modal window opened straight into editing loads the selected
            // record at once by calling OnSelect directly.
            if (!IsPostBack)
            {
                if (MyMasterControl.isModal())
                {
                    if (MyMasterControl.isSzerkesztesFirst())
                    {
                        OnSelect(sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// Runs after all handlers, so the label follows the complaint date that was just loaded or
        /// edited.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(TextBoxDBPanaszKelte_.Text))
            {
                // The text must be in month/day/year form; any other form makes ParseExact throw.
                // For example, "3/15/2017" gives year 2017, so the label becomes "Jogerős:", while
                // "1/2/2018" gives "Végleges:".
                DateTime dateTmp=System.DateTime.ParseExact(TextBoxDBPanaszKelte_.Text
                                , "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                if (dateTmp.Date.Year < 2018)
                {
                    InputDateBirJogero_.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateBirJogero_.LabelDate = "Végleges:";
                }
            }
        }
        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The check list is shown only when GyHivCommon.PUB_TOBBGYERMEK is set and the Post
            // button is visible. It is filled from the chosen client's ID, the master table name
            // and the case number, or cleared when no client is chosen.
            MyTesokCheck.Visible = (GyHivCommon.PUB_TOBBGYERMEK) && MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID");
            else
                MyTesokCheck.clear();
        }
        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            this.EnablePanels();
        }
        /// <summary>
        /// Before saving a fine row, the imposed amount must be at least the paid amount and at
        /// least the enforced amount. An empty field counts as 0. For example, imposed 5000 with
        /// paid 6000 shows the error. An empty imposed field with paid 100 also fails, because 0
        /// &lt; 100.
        /// </summary>
        private void OnBirsagSave(object sender, ImageClickEventArgs e)
        {
            if (!InputTextKiszabott.IsFilled
                && !InputTextBefizetett.IsFilled
                && !InputTextVegrehajtott.IsFilled)
            {
                // No amount is filled in at all, so the fine-text control is re-initialised
                // instead of saving.
                MCBirsagText.myInitPage(false);
            }
            else
            {
                int kiszabottequal = 0;
                if (InputTextKiszabott.IsFilled)
                {
                    // Convert.ToInt32 throws on text that is not a whole number within int range.
                    kiszabottequal = Convert.ToInt32(InputTextKiszabott.Text);
                }
                int befizetett = 0;
                if (InputTextBefizetett.IsFilled)
                {
                    befizetett = Convert.ToInt32(InputTextBefizetett.Text);
                }
                int vegre = 0;
                if (InputTextVegrehajtott.IsFilled)
                {
                    vegre = Convert.ToInt32(InputTextVegrehajtott.Text);
                }
                if (kiszabottequal < befizetett
                    || kiszabottequal < vegre
                    )
                {
                    MyMasterPage.setLBLMessage("Hibásan töltötte ki a bírság adatokat", false);
                }
                else
                    TempControlBirsagok.tempSave();
            }
        }
        /// <summary>
        /// Choice "F" shows the free-text field. The three court fields appear when the value
        /// occurs inside "ADE", which is a substring test and is true for "A", "D" or "E".
        /// </summary>
        private void OnSelectInt2(object sender, EventArgs e)
        {
            Control_Functions.setControlsVisible(DropDownListIntezkedes2_.SelectedValue.Equals("F"), InputTextIntEgyeb_);
            // The empty check is needed because "ADE".Contains("") is true, so an unselected list
            // would otherwise show the court fields.
            Control_Functions.setControlsVisible(!String.IsNullOrEmpty(DropDownListIntezkedes2_.SelectedValue) && "ADE".Contains(DropDownListIntezkedes2_.SelectedValue)
                , InputTextBirUgyszam_, InputDateBirKelte_, InputDateBirJogero_);
        }
        private void onPanasztevoDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsPanaszTevo_.resetData();
            loadPanasztevo();
        }
        private void onPanasztevoBrowse(object sender, ImageClickEventArgs e)
        {
            loadPanasztevo();
        }
        [Obsolete("helyette connection-el!")]
        private void loadPanasztevo()
        {
            // Opens its own connection only for the overload below and closes it when the using
            // block ends.
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconns.Open();
                loadPanasztevo(myconns);
            }
        }
        private void loadPanasztevo(SqlConnection myconns)
        {
            // The three detail boxes are cleared first, so an empty complainant leaves them blank.
            // Otherwise they are refilled from the client view by the pair's ID.
            Control_Functions.ClearTextBoxes(TextBoxPSzulh, TextBoxPAnyus, TextBoxPAllamp);
            if (TextBoxInPairsPanaszTevo_.Text.Equals(string.Empty))
            {
            }
            else
            {
                SqlViews.fillSqlFieldsToControl(myconns, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsPanaszTevo_.TextId
                    , new FieldControlPeer("SzulHelyIdo", this.TextBoxPSzulh)
                    , new FieldControlPeer("AnyjaNeve", this.TextBoxPAnyus)
                    , new FieldControlPeer("Allampolgarsag", this.TextBoxPAllamp)
                    );
            }
        }
        private void DropDownListKapcstJogosult__SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the list's first entry. The extra text box and its label show only for a
            // later entry whose value is "C".
            Control_Functions.setControlsVisible(DropDownListKapcstJogosult_.SelectedIndex != 0 && DropDownListKapcstJogosult_.SelectedValue.Equals("C"), TextBoxDBKapcstJogEgyeb_, LabelKapcstJogEgyeb_);
        }
        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        /// <summary>
        /// Clears every part of the form for a new record. Removing UjKerelemID makes the next Post
        /// start a new request rather than reuse the one from a previous new record. The two
        /// dropdown handlers are called with null args to resync field visibility with the reset
        /// lists.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            ViewState.Remove("UjKerelemID");
            fillOnState(true);
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyUgyAdatFej.resetKerelemControls();
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                myconns.Open();
                MyUgyfelAdatok.loadFromTextBoxDB(myconns);
                MyKapcsJogosult.loadFromTextBoxDB(myconns);
                MyKepviseloAdatai.resetDataControls(myconns);
                MyKepviseloAdatai2.resetDataControls(myconns);
                TempTables.clearPanelsContent(Adatok1Panel);
                loadPanasztevo(myconns);
                DropDownListKapcstJogosult__SelectedIndexChanged(sender, null);
                OnSelectInt2(sender, null);
            }
            MyKozvetitoiEljaras.Clear();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            EnablePanels();
        }
        /// <summary>
        /// Loads the selected grid row. The copied user-control fields must be in PanelAdatok
        /// before SelectedIndex fills PostPanel, and they are moved back with true before the
        /// visibility and colouring steps read them. DisablePanels runs last so a closed case comes
        /// up read-only.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            // No argument is passed here, while OnNew passes true; the value goes to both
            // representatives' title dropdowns.
            fillOnState();
            createUserControls();
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                myconns.Open();
                MyMasterControl.SelectedIndex(myconns, PostPanel);
                MyUgyfelAdatok.loadFromTextBoxDB(myconns);
                MyKapcsJogosult.loadFromTextBoxDB(myconns);
                MyKepviseloAdatai.loadDataControls(myconns);
                MyKepviseloAdatai2.loadDataControls(myconns);

                MyKozvetitoiEljaras.Select();

                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, myconns);

                this.removeUserControls(true);
                this.MyUgyAdatFej.refresh();
                szinez(null, null);
                PanelVisibilities();
                DropDownListKapcstJogosult__SelectedIndexChanged(sender, null);
                loadPanasztevo(myconns);
                OnSelectInt2(sender, null);
            }
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            DisablePanels();
        }
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // The user controls write their choices into hidden DB text boxes first, so Edit saves
            // them with the record. The request is then saved under the current request ID, and
            // the returned ID is stored back.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKapcsJogosult.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconns.Open();
                this.TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, myconns);
                createUserControls();
                MyMasterControl.Edit(myconns, true, null, false, PostPanel);
                removeUserControls(false);
            }
            // A window opened straight into editing closes itself only after a save without error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            this.EnablePanels();
        }
        /// <summary>
        /// Saves a new record. The request ID is kept in ViewState so that a Post that fails and is
        /// retried reuses the same request.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKapcsJogosult.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconns.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                this.TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, myconns);
                ViewState["UjKerelemID"] = this.TextBoxDBKerelemID.Text;
                createUserControls();

                MyMasterControl.Post(myconns, true, false, PostPanel);

                removeUserControls(false);
                // On error the method returns before the event row and MyTesokCheck are written
                // and before the panels are re-enabled, so the form stays as it was for
                // correction.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }
                // Inserts an event row for the newly posted ID under the SzuloiKapcstID column,
                // using the shared SQL template.
                DBFuncs.execSqlcon(myconns
                    , String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "SzuloiKapcstID")
                    );
                // When MyTesokCheck holds entries, it runs its execute with the new ID, the
                // UgyfelID column and SzuloiKapcstID.
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(myconns, MyMasterControl.getTBName()
                        , MyMasterControl.getPostedNewID(), "UgyfelID", String.Empty, String.Empty, String.Empty, String.Empty
                        , "SzuloiKapcstID"
                        , MyMasterControl, false);
                }
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            this.EnablePanels();
        }
        /// <summary>
        /// Copies the controls of the decision, case-header and Adatok1 panels into PanelAdatok and
        /// records each pair in the From/To fields. Every call must be followed in the same request
        /// by removeUserControls, which needs those lists.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, this.PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, this.PanelAdatok, true, out FromMyUgy, out ToMyUgy);

            TempTables.copyPanelToPanel(Adatok1Panel, this.PanelAdatok, false, out FromAdatok1, out ToAdatok1);
        }
        /// <summary>
        /// Undoes createUserControls. OnSelect passes true and Edit/Post pass false for KellMentes,
        /// which TempTables.removeControls receives.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, this.PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, this.PanelAdatok, KellMentes);

            TempTables.removeControls(FromAdatok1, ToAdatok1, this.PanelAdatok, KellMentes);
        }
        /// <summary>
        /// Has the event-handler signature so it can be registered with addToAllEvents; it ignores
        /// both arguments.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            szinezes();
        }
        public void PanelVisibilities()
        {
            // Shows or hides the case-header, decision and Adatok1 panels through the shared
            // helper. It runs on a change of case state or start type and after a record is
            // loaded.
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, null, Adatok1Panel);
        }
        private void szinezes()
        {
            // Colours grid rows by matching the Szabalyoz column against each text pattern, with
            // the colours given here.
            GridViewData.fillColorOnPattern("Szabalyoz"
            , new Design.ColorWithPattern("Szab", null, Color.Black)
            , new Design.ColorWithPattern("Újr", null, Color.Black)
            , new Design.ColorWithPattern("Vé", null, Color.Red)
            , new Design.ColorWithPattern("Kér", null, Color.Gray)
            , new Design.ColorWithPattern("Elin", null, Color.Green));
        }
        /// <summary>
        /// First restores any panels disabled earlier, so disabling never stacks. It then disables
        /// the data panels only when the case is closed and keeps the returned control list in
        /// ViewState for EnablePanels.
        /// </summary>
        public void DisablePanels()
        {
            this.EnablePanels();
            if (!this.MyUgyAdatFej.IsLezart)
                return;
            this.ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels, true);
        }
        public void EnablePanels()
        {
            // A null entry means nothing is disabled. After re-enabling the stored controls the
            // entry is cleared, so a second call does nothing.
            if (this.ViewState[Constants.VIEWS_CTRLSET] == null)
                return;
            Control_Functions.EnabledDataPanels((List<String>)this.ViewState[Constants.VIEWS_CTRLSET], this.panels, true);
            this.ViewState[Constants.VIEWS_CTRLSET] = null;
        }
        /// <summary>
        /// Passes the state flag to both representatives' title dropdowns: true from OnNew, null
        /// from OnSelect.
        /// </summary>
        public void fillOnState(bool? aktiv = null) { 
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
            MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv);
        }
        #endregion methods
    }
}
