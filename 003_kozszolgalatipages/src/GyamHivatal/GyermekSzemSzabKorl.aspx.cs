/*
 * Handles another guardianship case page, built on the same master-control pattern, with a
 * complaint section added. A numeric UgyfelID query parameter narrows the grid's query. Before the
 * master control selects, edits or posts, createUserControls copies controls from four panels into
 * PanelAdatok and records the moves in paired lists. removeUserControls undoes those moves after
 * the call, so the master control sees every field in one panel. The complaint-submitter dropdown
 * decides which of three client pickers are shown. A successful post writes an event row and, in
 * modal first-edit mode, closes the window.
 */
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal
{

    public partial class GyermekSzemSzabKorl:System.Web.UI.Page, Common.IFillDataOnState
    {
        WinIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Each From/To pair is filled through out parameters in createUserControls and consumed by
        /// removeUserControls. They stay null until createUserControls runs in the same request,
        /// because the page object is rebuilt on each request.
        /// </summary>
        private System.Collections.Generic.List<Control> FromMyHat = null;
        private System.Collections.Generic.List<Control> ToMyHat = null;
        private System.Collections.Generic.List<Control> FromMyUgy = null;
        private System.Collections.Generic.List<Control> ToMyUgy = null;
        private System.Collections.Generic.List<Control> FromMyMegsz = null;
        private System.Collections.Generic.List<Control> ToMyMegsz = null;
        private System.Collections.Generic.List<Control> FromAdatok1 = null;
        private System.Collections.Generic.List<Control> ToAdatok1 = null;

        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }
        public int getIntezkedesKod()
        {
            return 17010;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The lists load on the first request, and again on any postback where the action
            // dropdown came back with no items.
            if (!IsPostBack|| InputDropDownSimpleIntezkedes_.Items.Count==0)
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);
                InputDropDownSimpleIntezkedes_.loadFromArrayAktiv(ListaData.SzemSzabKorl.Intezkedes, null,false);
                InputDropDownSimplePanaszBenyujto_.loadFromArrayAktiv(ListaData.SzemSzabKorl.PanaszBenyujto, null,false);
            }

            if (!String.IsNullOrEmpty(Page.Request.Params["UgyfelID"]))
            {
                long ugyfelID;
                // Only a value that parses as a long is used; anything else leaves the query
                // unchanged.
                if (long.TryParse(Page.Request.Params["UgyfelID"], out ugyfelID))
                {
                    // For example, UgyfelID=42 turns "WHERE (1=1)" into "WHERE (1=1) and
                    // (Q.UgyfelID=42)". If the select command lacks that exact text, Replace
                    // changes nothing.
                    dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("WHERE (1=1)", "WHERE (1=1) and (Q.UgyfelID=" + ugyfelID + ")");
                }
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyHivGyermekSzemSzabKorl",
                "Q.ID",dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disablePostHandler(); //PostHandler-t majd kezzel allitod_off: MyMasterControl_Post method
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.disableEditHandler();  //EditHandler-t majd kezzel allitod_off: MyMasterControl_Edit method
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.disableSelectHandler(); //SelectHandler-t majd kezzel allitod_off: MyMasterControl_Select method
            // Handlers are attached again on every load, each after the matching built-in handler
            // has been disabled.
            MyMasterControl.getGridView().SelectedIndexChanged += new System.EventHandler(this.OnSelect);
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);


            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false); // nem ok, ha ugyfelID legyen, mert nem biztos, hogy van korabbi!!!!!!!
            MyApaAdatok.init(this, PanelAdatok, null, false);

            MyKepviseloAdatai1.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai1.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage, false, false, false);
            // Each representative control is bound to its own ID and title text boxes.
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai1, null, MyKepviseloAdatai2, true);

            // Each of the three complaint-submitter pickers gets its own TextBoxDB and no family
            // or representative controls. Only the child picker passes true as its last argument.
            MyPanaszBenyujtoGyermekID.init(TextBoxDBPanaszBenyujtoGyermekID, Page, MyMasterPage, PanelAdatok, null, null, null, null, null, true);
            MyPanaszBenyujtoGyermekID.GetPopup.Caption = "Panasz benyújtó gyermek kijelölés";

            MyPanaszBenyujtoGyamID.init(TextBoxDBPanaszBenyujtoGyamID, Page, MyMasterPage, PanelAdatok, null, null, null, null, null,false);
            MyPanaszBenyujtoGyamID.GetPopup.Caption = "Panasz benyújtó gyám kijelölés";

            MyPanaszBenyujtoKepviseloID.init(TextBoxDBPanaszBenyujtoKepviseloID, Page, MyMasterPage, PanelAdatok, null, null, null, null, null, false);
            MyPanaszBenyujtoKepviseloID.GetPopup.Caption = "Panasz benyújtó képviselő kijelölés";
            // Changing the submitter type re-runs the visibility switch in OnPanaszBenyujto.
            InputDropDownSimplePanaszBenyujto_.GetControl.SelectedIndexChanged += OnPanaszBenyujto;

            if (!IsPostBack)
            {
                // Done only on the first load.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
        }
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // Lists are refilled with aktiv set to true before the controls are reset.
            fillOnState(true);
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!MyConnection.State.Equals(ConnectionState.Open))
                {
                    MyConnection.Open();
                }
                MyKepviseloAdatai1.resetDataControls(MyConnection);
                MyKepviseloAdatai2.resetDataControls(MyConnection);
                MyUgyfelAdatok.loadFromTextBoxDB(MyConnection);
                MyPanaszBenyujtoGyermekID.loadFromTextBoxDB(MyConnection);
                MyPanaszBenyujtoGyamID.loadFromTextBoxDB(MyConnection);
                MyPanaszBenyujtoKepviseloID.loadFromTextBoxDB(MyConnection);
            }
            // The Adatok1Panel contents are cleared, so the new record starts with an empty action
            // section.
            TempTables.clearPanelsContent(Adatok1Panel);
            // After the reset, submitter visibility is recomputed from the dropdown's current
            // value.
            OnPanaszBenyujto(null, null);
            PanelVisibilities();
            EnablePanels();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();

            // Controls must be moved into PanelAdatok before SelectedIndex, which is given only
            // that panel, so the moved fields are filled too.
            createUserControls();
            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!MyConnection.State.Equals(ConnectionState.Open))
                {
                    MyConnection.Open();
                }
                MyMasterControl.SelectedIndex(MyConnection, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(MyConnection);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, MyConnection);
                MyKepviseloAdatai1.loadDataControls(MyConnection);
                MyKepviseloAdatai2.loadDataControls(MyConnection);
                MyPanaszBenyujtoGyermekID.loadFromTextBoxDB(MyConnection);
                MyPanaszBenyujtoGyamID.loadFromTextBoxDB(MyConnection);
                MyPanaszBenyujtoKepviseloID.loadFromTextBoxDB(MyConnection);
            }

            // Moves the controls back with true; Edit and Post pass false.
            removeUserControls(true);
            MyUgyAdatFej.refresh();
            OnPanaszBenyujto(null, null);
            PanelVisibilities();
            DisablePanels();
        }


        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // No validation step here. Picker and representative values are copied into their
            // TextBoxDB fields first.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai1.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            MyPanaszBenyujtoGyermekID.saveToTextBoxDB();
            MyPanaszBenyujtoGyamID.saveToTextBoxDB();
            MyPanaszBenyujtoKepviseloID.saveToTextBoxDB();

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!MyConnection.State.Equals(ConnectionState.Open))
                {
                    MyConnection.Open();
                }
                // The request is saved on its own connection, which closes before Edit; this Edit
                // overload takes no connection.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, MyConnection);
            }
            // The same move-in, save, move-back sequence as in OnSelect, wrapped around Edit.
            createUserControls();
            MyMasterControl.Edit(true, null, false, null, false);
            removeUserControls(false);
            // The window closes only when Edit raised no error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();
        }
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai1.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            MyPanaszBenyujtoGyermekID.saveToTextBoxDB();
            MyPanaszBenyujtoGyamID.saveToTextBoxDB();
            MyPanaszBenyujtoKepviseloID.saveToTextBoxDB();

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!MyConnection.State.Equals(ConnectionState.Open))
                {
                    MyConnection.Open();
                }
                // The current TextBoxDBKerelemID value is passed; no ID is kept in ViewState
                // across failed posts.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, MyConnection);
            }

            createUserControls();
            MyMasterControl.Post(true, false, null, false);
            removeUserControls(false);
            // The event row and EnablePanels run only when Post raised no error.
            if (!MyMasterControl.IsPostError)
            {
                // Uses the execSql overload without a connection, with the new ID and the column
                // name "SzemSzabKorlID".
                Fuggvenyek.DBFuncs.execSql(String.Format(GyHivCommon.SQL_INS_ESEMENY,MyMasterControl.getPostedNewID(), "SzemSzabKorlID"));
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                {
                    PageAndBrowserFunctions.windowClosePage(this);
                }
                EnablePanels();
            }
        }
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();
        }

        public void createUserControls()
        {
            // The three user-control panels are copied with true as the third argument;
            // Adatok1Panel uses false.
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);

            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);

            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);

        }
        /// <summary>
        /// Restores all four moves in the order they were made. It needs the lists from
        /// createUserControls in the same request.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
        }


        public void PanelVisibilities()
        {
            // Visibility of the decision, termination and Adatok1Panel sections is worked out by
            // GyHivCommon from the case-header control.
            bool ret = GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej,MyHatarozatAdatai,MyMegszAdatai, Adatok1Panel); 
        }
        private void OnPanaszBenyujto(object sender, EventArgs e)
        {
            // Example: "B" shows only the guardian picker plus the break line. An empty value
            // hides all three pickers and the line. Any other value hides every picker but shows
            // the line.
            MyPanaszBenyujtoGyermekID.Visible = InputDropDownSimplePanaszBenyujto_.Value.Equals("A");
            MyPanaszBenyujtoGyamID.Visible = InputDropDownSimplePanaszBenyujto_.Value.Equals("B"); 
            MyPanaszBenyujtoKepviseloID.Visible = InputDropDownSimplePanaszBenyujto_.Value.Equals("C"); 
            BLPanaszDatumUtan.Visible = !InputDropDownSimplePanaszBenyujto_.Value.Equals(string.Empty);
        }
        public void DisablePanels()
        {
        }

        public void EnablePanels()
        {
        }
        /// <summary>
        /// Page_Load fills the dropdowns with null; here OnSelect passes null and OnNew passes
        /// true, and all four lists are reloaded with that filter.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai1.fillKepviseloTitulusDDL(aktiv, false,false);
            MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv, false, false);
            InputDropDownSimpleIntezkedes_.loadFromArrayAktiv(ListaData.SzemSzabKorl.Intezkedes, aktiv, false);
            InputDropDownSimplePanaszBenyujto_.loadFromArrayAktiv(ListaData.SzemSzabKorl.PanaszBenyujto, aktiv, false);
        }
    }
}
