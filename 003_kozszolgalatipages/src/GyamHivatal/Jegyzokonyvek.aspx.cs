/*
 * Code-behind for a master-detail page that lists records in the master page's grid and edits one
 * record in PanelAdatok, with a required organization chosen from a drop-down or from a browse
 * window. Page_Load takes the master page and its MasterControl, fills the organization list on
 * first load, and on every request wires the toolbar, grid and browse handlers. Selecting a row
 * loads the record and locks the panel, and New, Edit, Post and Back/Cancel unlock it again. The
 * lock is carried between requests in ViewState: DisablePanels writes it and EnablePanels reads
 * and clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Web.Security;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.pages.GyamHivatal.Common;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.GyamHivatal 
{
    public partial class Jegyzokonyvek : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET creates a new page object for each request, so these fields are set again at the
        /// start of every Page_Load, and every handler below depends on them.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                Control_Functions.setKotelezo(LabelSzervID);
                refreshSzerv();
            }
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivJegyzokonyvek", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            BrowseControlSzervIDBrowse.setTargetMyControl(DropDownListSzervID);
            // Handlers added in code do not survive a postback, so they are attached on every
            // load, postbacks included, before the control events fire.
            BrowseControlSzervIDBrowse.getImageButtonDelete().Click += new ImageClickEventHandler(OnSzervDelete);
            BrowseControlSzervIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnSzervBrowse);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            // Each disable call comes right before the page attaches its own handler to the same
            // button or grid event.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);
        }

        private void OnSzervDelete(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DropDownListSzervID.SelectedIndex = 0;
        }

        private void OnSzervBrowse(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string browseID = BrowseControlSzervIDBrowse.browseWindow(this, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok, "JogiSzemely", null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            // An empty result means nothing was chosen, and the current selection stays as it is.
            if (browseID.Equals(string.Empty)) return;
            // The list is reloaded before SelectedValue is set because ASP.NET throws if the value
            // is not among the drop-down's items, for example an entry created in the browse
            // window.
            refreshSzerv();
            DropDownListSzervID.SelectedValue = browseID;
        }

        private void refreshSzerv()
        {
            // Lists only JogiSzemely rows whose TarsasagiForma name equals the literal; "order by
            // 2" sorts by the second selected column, Nev, and the ID and name become each item's
            // value and text.
            Control_Functions.fillControl(DropDownListSzervID, @"select J.JogiSzemelyID, J.Nev from JogiSzemely J " +
 @" inner join TarsasagiForma T on (T.TarsasagiFormaID = J.TarsasagiFormaID) where T.Nev = 'Hatóság / Gyámhatóság' " +
 @" order by 2", "JogiSzemelyID", "Nev", true);

        }


        public void DisablePanels()
        {
            // The returned value is what EnablePanels later casts to List<string> to restore the
            // controls.
            this.ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(new Panel[] { PanelAdatok }, true);
            // nev
            InputTextNev.ReadOnly = false;
            // After the lock, the Nev input is made editable again and given a white background.
            InputTextNev.GetTextBoxDB.BackColor = System.Drawing.Color.White;
            MyMasterControl.setVisibleDelete(false);
        }

        public void EnablePanels()
        {
            // With no stored list nothing is locked and there is nothing to restore; clearing the
            // entry afterwards makes a second call do nothing.
            if (this.ViewState[Constants.VIEWS_CTRLSET] == null) return;
            Control_Functions.EnabledDataPanels((List<string>)this.ViewState[Constants.VIEWS_CTRLSET], new Panel[] { PanelAdatok }, true);
            this.ViewState[Constants.VIEWS_CTRLSET] = null;
        }

        private void OnNew(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            EnablePanels();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }
                // Loads the selected grid row into PanelAdatok over the opened connection; the
                // panel is locked only after the load.
                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok });
            }
            DisablePanels();
        }

        private void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The panel is unlocked before Edit and Post are called, so its controls are no longer
            // in the locked state when the master control handles them.
            EnablePanels();
            MyMasterControl.Edit(true);
        }

        private void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            EnablePanels();
            MyMasterControl.Post(true);
        }

        private void OnBackCancel(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            EnablePanels();
        }
    }
}
