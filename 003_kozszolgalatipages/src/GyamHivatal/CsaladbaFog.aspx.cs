/*
 * Runs an ASP.NET Web Forms master/detail page that records a placement with one or two foster
 * parents (the CsalFog records), linked to a request, a client and several shared detail user
 * controls. Page_Load rebuilds all wiring on every request: master control buttons, grid
 * selection, the two foster parent popups and the colouring hooks. OnSelect, OnEdit and OnPost
 * bracket their master control call with createUserControls and removeUserControls, which share
 * the From/To control lists stored in fields. Two ViewState entries carry state across postbacks:
 * "UjKerelemID" for the request created by a new post, and Constants.VIEWS_CTRLSET for the
 * controls disabled on a closed record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using Fuggvenyek;
using kozszolgalati.pages.UserControls;
using System.Data.SqlClient;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class CsaladbaFog : System.Web.UI.Page, Classes.IServerSideValidator, IIntezkedesMain, ILezarhatoAdatok
    {
        /// <summary>
        /// Assigned in Page_Load from the master page, so it is usable only after Page_Load has run
        /// in the current request.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// The same array is passed to both DisablePanels and EnablePanels, so the control list
        /// saved when disabling is reapplied to the same panels.
        /// </summary>
        System.Web.UI.WebControls.Panel[] panels;

        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        /// <summary>
        /// Returns a fixed 0.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 0;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Puts the lookup view from ListaData in place of the "$L" placeholder in the grid's
            // select command before the data source runs; if the text has no "$L", Replace leaves
            // it unchanged.
            dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("$L",
                ListaData.toView(ListaData.Common.EljarasAllapot, "id", "nev"));
            // Sizing the panels and marking the first foster parent label as mandatory happen only
            // on the first request.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                Control_Functions.setKotelezo(LabelCsalFogadoID);
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyHivCsalFogMain", "M.ID", dsMaster, IsPostBack,
                ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            panels = new System.Web.UI.WebControls.Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel, MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2};

            // Event subscriptions are not kept between postbacks, so every handler is attached
            // again on each load, before ASP.NET raises the postback events.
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

            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(Adatok1Panel, MyHatarozatAdatai.AdatPanel, MyMegszAdatai.AdatPanel);
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange);
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok,
                        null, null, null, null, null, true);
            // The same browse control gets two handlers, which differ only in the last flag passed
            // to addEventToControl.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelDelete), true);

            // After a client is picked in this popup, its OK click runs OnCsaladf, which fills the
            // first foster parent's detail boxes from the database.
            PopupCsaladbaFogado1.myInit(BrowseButtonCsalFogado1IDBrowse,
                GyHivCommon.TABLE_UGYFEL,
                TextBoxInPairsCsalFogadoID,
                GyHivCommon.PK_UGYFEL,
                new Panel[] { PanelAdatok }
                );

            PopupCsaladbaFogado1.ButtonOK.Click += new ImageClickEventHandler(OnCsaladf);
            BrowseButtonCsalFogado1IDBrowse.ImageDeleteButton.Click += new ImageClickEventHandler(OnCsaladfDel);

            PopupCsaladbaFogado2.myInit(BrowseButtonCsalFogado2IDBrowse,
                GyHivCommon.TABLE_UGYFEL,
                TextBoxInPairsCsalFogado2ID,
                GyHivCommon.PK_UGYFEL,
                new Panel[] { PanelAdatok }
                );

            PopupCsaladbaFogado2.ButtonOK.Click += new ImageClickEventHandler(OnCsaladf2);
            BrowseButtonCsalFogado2IDBrowse.ImageDeleteButton.Click += new ImageClickEventHandler(OnCsaladf2Del);

            // szinez is attached to the master control's events and also called once here, so the
            // grid is coloured even on a request where none of those events fires.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);
            GridViewData.RowDataBound += GridViewData_RowDataBound;
            szinez(null, null);

            // When the page is opened modally in edit-first mode, the record is loaded straight
            // away on the first request, with no grid click.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }

            MyFelulvControls.init(Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FCsalFogID", false);

            // Elővezetés
            bool isModal = MyMasterPage.getMasterControl().isModal();
            // Links the escort tab to this page's records through the "CsalFogID" foreign key
            // column and passes the modal flag read just above.
            var MyElovDTO = new ElovezetesParams
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "CsalFogID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = isModal
            };
            MyElovezetesControl.init(MyElovDTO);
        }

        /// <summary>
        /// The siblings check is shown only when PUB_TOBBGYERMEK is on and the post button is
        /// visible. With a client chosen, it is filled from the client ID, the master table name
        /// and the case number; otherwise it is cleared.
        /// </summary>
        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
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
        /// Clears the second foster parent selection. loadCsalFogado2 then finds the text empty and
        /// blanks the five detail boxes, so the open connection goes unused on this path.
        /// </summary>
        private void OnCsaladf2Del(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsCsalFogado2ID.resetData();

            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(ConnectionState.Open))
                {
                    sqlConn.Open();
                }
                loadCsalFogado2(sqlConn);
            }

        }

        private void OnCsaladf2(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(ConnectionState.Open))
                {
                    sqlConn.Open();
                }
                loadCsalFogado2(sqlConn);
            }
        }

        /// <summary>
        /// An empty Text stops the method after clearing the boxes. Otherwise SQL_UGYFEL_ADATOK_2
        /// is run with TextId as the key, and each named column is copied into the paired box: for
        /// example, "AnyjaNeve" goes to TextBoxCSF2Anyus.
        /// </summary>
        private void loadCsalFogado2(SqlConnection con)
        {
            // The check reads Text, while the lookup below uses TextId.
            if (TextBoxInPairsCsalFogado2ID.Text.Equals(string.Empty))
            {
                Control_Functions.ClearTextBoxes(TextBoxCSF2Szul, TextBoxCSF2Allamp, TextBoxCSF2Anyus, TextBoxCSF2LHely, TextBoxCSF2THely);
                return;
            }
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsCsalFogado2ID.TextId,
                new FieldControlPeer("SzulHelyIdo", TextBoxCSF2Szul),
                new FieldControlPeer("Allampolgarsag", TextBoxCSF2Allamp),
                new FieldControlPeer("AnyjaNeve", TextBoxCSF2Anyus),
                new FieldControlPeer("AllandoCim", TextBoxCSF2LHely),
                new FieldControlPeer("THely", TextBoxCSF2THely)
                );
        }

        /// <summary>
        /// Same flow as OnCsaladf2Del, for the first foster parent.
        /// </summary>
        private void OnCsaladfDel(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsCsalFogadoID.resetData();

            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(ConnectionState.Open))
                {
                    sqlConn.Open();
                }
                loadCsalFogado(sqlConn);
            }

        }

        private void OnCsaladf(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(ConnectionState.Open))
                {
                    sqlConn.Open();
                }
                loadCsalFogado(sqlConn);
            }
        }

        /// <summary>
        /// Mirrors loadCsalFogado2 for the first foster parent. It uses the same query and column
        /// names, with its own five boxes.
        /// </summary>
        private void loadCsalFogado(SqlConnection con)
        {
            if (TextBoxInPairsCsalFogadoID.Text.Equals(string.Empty))
            {
                Control_Functions.ClearTextBoxes(TextBoxCSFAllamp, TextBoxCSFAnyus, TextBoxCSFLakh, TextBoxCSFSzul, TextBoxCSFThely);
                return;
            }
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsCsalFogadoID.TextId,
                new FieldControlPeer("SzulHelyIdo", TextBoxCSFSzul),
                new FieldControlPeer("Allampolgarsag", TextBoxCSFAllamp),
                new FieldControlPeer("AnyjaNeve", TextBoxCSFAnyus),
                new FieldControlPeer("AllandoCim", TextBoxCSFLakh),
                new FieldControlPeer("THely", TextBoxCSFThely)
                );
        }
        #region Statuszvaltozasok

        /// <summary>
        /// A change to the procedure state or to the "started" choice recalculates which panels and
        /// user controls are visible.
        /// </summary>
        void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        #endregion

        #region Gombok

        /// <summary>
        /// Removing "UjKerelemID" makes the next OnPost pass an empty request ID to saveKerelem, so
        /// a new record never reuses the request of an earlier one.
        /// </summary>
        void OnNew(object sender, ImageClickEventArgs e)
        {
            ViewState.Remove("UjKerelemID");
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();

            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();

            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(ConnectionState.Open))
                {
                    sqlConn.Open();
                }
                // The client and both foster parent blocks are reloaded from whatever the bound
                // text boxes now hold. An empty foster parent ID clears that parent's detail
                // boxes.
                MyUgyfelAdatok.loadFromTextBoxDB(sqlConn);
                TempTables.clearPanelsContent(Adatok1Panel);
                loadCsalFogado(sqlConn);
                loadCsalFogado2(sqlConn);
            }
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            // Re-enables any controls left disabled because the previously shown record was
            // closed.
            EnablePanels();
        }

        void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // In edit-first mode, leaving the page closes the window instead of returning to the
            // grid.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();
        }

        /// <summary>
        /// The user control panels are copied into PanelAdatok before SelectedIndex loads the
        /// record. They are removed afterwards with KellMentes true, whereas OnEdit and OnPost pass
        /// false.
        /// </summary>
        void OnSelect(object sender, EventArgs e)
        {
            createUserControls();

            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlConn.State.Equals(ConnectionState.Open))
                {
                    sqlConn.Open();
                }
                MyMasterControl.SelectedIndex(sqlConn, new Panel[] { PanelAdatok }, null, null, null);

                MyUgyfelAdatok.loadFromTextBoxDB(sqlConn);
                loadCsalFogado(sqlConn);
                loadCsalFogado2(sqlConn);

                // The request is loaded using TextBoxDBKerelemID, read only after SelectedIndex
                // has run over PanelAdatok.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, sqlConn);
            }

            removeUserControls(true);
            MyUgyAdatFej.refresh();
            szinez(null, null);
            PanelVisibilities();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            // Runs last, after PanelVisibilities, so a closed record's panels are locked in their
            // final visible state.
            DisablePanels();
        }

        void OnEdit(object sender, ImageClickEventArgs e)
        {
            // ValidateData returns true, so this guard never stops the save.
            if (!ValidateData())
            {
                return;
            }

            // The chosen client is written into the bound text box before Edit runs, so it is
            // saved along with the record.
            MyUgyfelAdatok.saveToTextBoxDB();

            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                sqlConn.Open();

                // saveKerelem gets the current request ID, and its result is written back into the
                // bound box before MyMasterControl.Edit runs.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, sqlConn);

                createUserControls();

                MyMasterControl.Edit(sqlConn, true);

                removeUserControls(false);
            }
            // The window closes only when Edit reported no error, so a failed save stays open for
            // correction.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();

        }

        void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();

            using (SqlConnection sqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                sqlConn.Open();

                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, sqlConn);
                // Saved only after saveKerelem has returned; a failed Post below leaves the value
                // here for the retry.
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;

                createUserControls();

                MyMasterControl.Post(sqlConn, true);

                removeUserControls(false);

                // On a post error, the event row, sibling processing, window close and
                // EnablePanels are all skipped.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }

                // The template is formatted with the new record's ID as argument 0 and the column
                // name "CsalFogID" as argument 1.
                Fuggvenyek.DBFuncs.execSqlcon(sqlConn,
                    string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "CsalFogID"));

                // Sibling records are written only when the check has entries, using the ID of the
                // record just posted.
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(sqlConn, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty,
                "CsalFogID", MyMasterControl, false);
                }

            }
            // The post error case has already returned, so reaching here means the post succeeded.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();
        }

        #endregion

        #region Modositasok

        /// <summary>
        /// Filled through the out parameters of createUserControls and consumed by
        /// removeUserControls. They are null until createUserControls runs in the current request.
        /// </summary>
        private List<System.Web.UI.Control> FromMyHat = null;
        private List<System.Web.UI.Control> ToMyHat = null;

        private List<System.Web.UI.Control> FromMyUgy = null;
        private List<System.Web.UI.Control> ToMyUgy = null;

        private List<System.Web.UI.Control> FromMyMegsz = null;
        private List<System.Web.UI.Control> ToMyMegsz = null;

        private List<System.Web.UI.Control> FromAdatok1 = null;
        private List<System.Web.UI.Control> ToAdatok1 = null;



        /// <summary>
        /// The three user control panels are copied with the flag true and Adatok1Panel with false.
        /// The review controls manage their own copies.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);

            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            MyFelulvControls.createUserControls();


        }

        /// <summary>
        /// Must be called after createUserControls in the same request, with the lists it filled.
        /// KellMentes is passed through unchanged to every removal.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            MyFelulvControls.removeUserControls(KellMentes);
        }
        #endregion


        #region Ellenorzesek
        /// <summary>
        /// Recolours the whole grid. GridViewData_RowDataBound handles rows as they are bound.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            Common.GyHivCommon.szinezes(GridViewData);
        }

        void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Common.GyHivCommon.szinezes(GridViewData, e.Row);
        }

        /// <summary>
        /// Visibility is recalculated from the request header, decision and termination controls.
        /// It covers Adatok1Panel and the review tab.
        /// </summary>
        public void PanelVisibilities()
        {
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adatok1Panel, TabPanelFelulvizsgalat, null);
        }

        /// <summary>
        /// Always returns true, so OnEdit and OnPost always continue past their validation check.
        /// </summary>
        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Re-enables first, so a list stored by an earlier disable is applied and cleared before
        /// being replaced. Only a closed record is disabled, and the returned control list goes to
        /// ViewState so a later postback can undo it.
        /// </summary>
        public void DisablePanels()
        {
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);
            if (!MyUgyAdatFej.IsLezart)
                return;
            this.ViewState[Constants.VIEWS_CTRLSET] =
                       Control_Functions.DisabledDataPanels(panels, true, null);
        }
        /// <summary>
        /// Returns at once when no disabled list is stored. Clearing the entry afterwards makes a
        /// second call do nothing.
        /// </summary>
        public void EnablePanels()
        {
            if (this.ViewState[Constants.VIEWS_CTRLSET] == null)
                return;
            Control_Functions.EnabledDataPanels((System.Collections.Generic.List<string>)this.ViewState[Constants.VIEWS_CTRLSET],
                panels, true, null);
            this.ViewState[Constants.VIEWS_CTRLSET] = null;
        }
        #endregion
    }
}
