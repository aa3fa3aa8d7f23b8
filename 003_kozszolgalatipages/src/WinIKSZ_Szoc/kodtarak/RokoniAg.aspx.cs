/*
 * Drives a maintenance page for the SzeRokoniAg table, combining the SzukitoControlMaster grid and
 * filter with the master page's MasterControl toolbar. Page_Load rebuilds the wiring on every
 * request. On first load it keeps the type parameter in ViewState to preset the filter checkboxes.
 * It then turns those checkboxes into an extra OR filter through plusWhere and routes grid
 * selection and toolbar clicks to this page's handlers. Admins on database type 1 also get two
 * synchronise buttons.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.Common;
using Fuggvenyek;
using System.Data.OleDb;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class RokoniAg : System.Web.UI.Page
    {
        /// <summary>
        /// Taken from the master page at the start of each Page_Load; it stays null until then, so
        /// handlers rely on Page_Load having run first.
        /// </summary>
        WinIKSZ MyMasterPage = null;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = ((WinIKSZ)this.Page.Master);
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonNewVisible = false;

            // This unbraced if covers only the nested if. It copies the query parameter into
            // ViewState once, so the value is still there on later postbacks.
            if (!IsPostBack)

                if (this.Page.Request.Params[UgyfelAll.PARS_TIPUSID] != null)
                {
                    this.ViewState[UgyfelAll.PARS_TIPUSID] = this.Page.Request.Params[UgyfelAll.PARS_TIPUSID].ToString();
                }

            if (!IsPostBack)
            {

                if (this.ViewState[UgyfelAll.PARS_TIPUSID] != null)
                {
                    // "A", "H" and "C" preselect the Apolasi, Haztartas and Family filter
                    // checkboxes; any other value leaves all three unchecked.
                    if (this.ViewState[UgyfelAll.PARS_TIPUSID].ToString().Equals("A"))
                    {
                        GraphicalCheckBoxFindIsInApolasi.Checked = true;
                    }
                    else if (this.ViewState[UgyfelAll.PARS_TIPUSID].ToString().Equals("H"))
                    {
                        GraphicalCheckBoxFindIsInHaztartas.Checked = true;
                    }
                    else if (this.ViewState[UgyfelAll.PARS_TIPUSID].ToString().Equals("C"))
                    {
                        GraphicalCheckBoxFindIsInFamily.Checked = true;
                    }
                }
                // In module 17 every "1=1" placeholder in the select command becomes an
                // isInFamily=1 condition, and the filter table is hidden so users cannot change
                // it.
                if (MyMasterPage.getModulID() == 17)
                {
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("1=1", "(SzeRokoniAg.isInFamily=1)");
                    table_Feltetelek.Visible = false;
                }
            }

            // Rebuilt on every request from the current checkbox states, so ticking a filter
            // checkbox affects the next search. An empty result adds no condition.
            String DropDownListSelectsPlusWhere = plusWhere();
            if (DropDownListSelectsPlusWhere.Length > 0)
            {
                MyMasterControl.setWhere_plus(DropDownListSelectsPlusWhere, "");
            }


            // Subscribed before GridViewData_SelectedIndexChanged, and events fire in subscription
            // order. So the date field is reset to visible and required before the selection
            // handler applies the Ours lock.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(this.GridViewData_SelectedIndexChangedBefore);
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                //setelés előtt
                MyMasterControl.ButtonNewVisible = MyMasterPage.IsAdmin;
                Extensions.SetColumnVisible(SzukitoControlMaster.Grid, Fuggvenyek.isPTELLVisible(), "cbptellkodid", "CBPTellKodIDAPD");
                Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(), BrowseButtonApoloSzemely, PopupPtellApoloSzemely, LabelPtellIDApoloSzemely, TextBoxInPairsPtellIDApoloSzemely, PopupRokoniag, BrowseButtonRokoniag, PopupRokoniag, LabelRokoniAg, TextBoxInPairsRokoniag);

            }

            MyMasterPage.InitLeszarmazottDataSzukito(this.SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SzeRokoniAg", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // With MODAL=1 in the query string, the search runs at once on first load instead of
            // waiting for the user.
            if (!IsPostBack && this.Page.Request.Params.Get("MODAL") == "1")
            {
                SzukitoControlMaster.Find_Click();
            }

            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(this.GridViewData_SelectedIndexChanged);

            // Each pair disables the control's own handler and then attaches this page's handler.
            // Event subscriptions do not survive between requests, so this must run on postbacks
            // too.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(this.onUpdate);

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(this.onPost);

            // Unlike the other buttons, New gets no disable call, so onNew runs in addition to any
            // handler the control already has.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(this.onNew);

            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(this.onCancel);

            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(this.onBack);

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(this.onDelete);

            //Teljes oldalon
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);

            // Both popups fill their TextBoxInPairs with the ID of the row picked from
            // PTell_Kodtabla.
            PopupPtellApoloSzemely.myInit(BrowseButtonApoloSzemely, "PTell_Kodtabla", TextBoxInPairsPtellIDApoloSzemely, "ID", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupRokoniag.myInit(BrowseButtonRokoniag, "PTell_Kodtabla", TextBoxInPairsRokoniag, "ID", PanelAdatok, MyMasterControl.getPanelBTN());

            // The sync buttons are created only when the database type is 1 and the user is an
            // admin. Both use the same icon and are added next to the New button.
            if (MyMasterPage.getDBTipus()== 1) {
                if (MyMasterPage.IsAdmin)
                {
                    Control[] ControlPlus = MyMasterControl.buttonAddfirst("BrowseSzinkron", "~/images_elemek/STR_MERGE_28.png", "Szinkronizálás");
                    ((ImageButton)ControlPlus[0]).Click += new ImageClickEventHandler(this.onSzinkronizal);
                    MyMasterControl.addPlusControls(ControlPlus, MyMasterControl.getNewButton(), true, true);

                    Control[] ControlPlus1 = MyMasterControl.buttonAddfirst("BrowseSzinkronAll", "~/images_elemek/STR_MERGE_28.png", "Szinkronizál mindent");
                    ((ImageButton)ControlPlus1[0]).Click += new ImageClickEventHandler(this.onSzinkronizalHivatal);
                    MyMasterControl.addPlusControls(ControlPlus1, MyMasterControl.getNewButton(), true, true);
                }
            }

            Control[] ControlPlus2;
            // Places the filter checkbox table in the toolbar's extra-control area beside the New
            // button.
            ControlPlus2 = new Control[] {table_Feltetelek};
            MyMasterControl.addPlusControls(ControlPlus2, MyMasterControl.getNewButton(), false, true);
            MyMasterControl.addEventVisiblePluss(null, null);

            // FeltetelekCheckBox
            FeltetelekCheckBoxSetVis();

        }

        /// <summary>
        /// Database type 1 keeps the full layout. Other types hide the Apolasi filter checkbox and
        /// its grid column and narrow the grid. They also hide the second dropdown and fourth
        /// label, and the count checks keep those index lookups in range.
        /// </summary>
        private void FeltetelekCheckBoxSetVis()
        {

            if (MyMasterPage.getDBTipus() == 1)
            {
                return;
            }
            else
            {
                Extensions.SetColumnVisible(SzukitoControlMaster.Grid, false, "CBPTellKodIDAPD");
                GraphicalCheckBoxFindIsInApolasi.Visible = false;
                SzukitoControlMaster.Grid.Width = 757;
                if (SzukitoControlMaster.SzukitesDropDownList.Count >= 2)
                {
                    SzukitoControlMaster.SzukitesDropDownList[1].Visible = false;
                }
                if (SzukitoControlMaster.SzukitesLabel.Count >= 4)
                {
                    SzukitoControlMaster.SzukitesLabel[3].Visible = false;
                }
            }
        }

        private void GridViewData_SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            // Alapból ez látható és kötelező, csak külös esetben lesz kikapcsolva!
            InputTextSimpleRogzitesDatuma.Visible = true;
            InputTextSimpleRogzitesDatuma.Kotelezo = 1;
        }


        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Rows flagged Ours become read-only here. Name, order and the three flags are
            // disabled and Delete is hidden. Unchecking Ours re-enables them on the next
            // selection.
            InputTextMEGNEVEZES.Enabled = InputTextSimpleSorrend.Enabled = !CheckBoxOurs.Checked;
            GraphicalCheckBoxIsInHaztartas.Enabled =
            GraphicalCheckBoxIsInFamily.Enabled =
            GraphicalCheckBoxIsInApolasi.Enabled = !CheckBoxOurs.Checked;
            MyMasterControl.setVisibleDelete(!CheckBoxOurs.Checked);



            // Shows the current updater as the recorder, whatever value the selected row holds.
            InputTextSimpleRogzito.Text = MyMasterPage.getUpdater();
        }

        protected void onCancel(object sender, System.EventArgs e)
        {
            MyMasterControl.Cancel(true, true);
        }

        protected void onBack(object sender, System.EventArgs e)
        {
            MyMasterControl.Back(true, true);
        }

        /// <summary>
        /// A new row starts with the same flags as the current filter, so it appears in the
        /// filtered list after saving. The recording date is hidden and not required.
        /// </summary>
        protected void onNew(object sender, System.EventArgs e)
        {

            GraphicalCheckBoxIsInHaztartas.Checked = GraphicalCheckBoxFindIsInHaztartas.Checked;
            GraphicalCheckBoxIsInFamily.Checked = GraphicalCheckBoxFindIsInFamily.Checked;
            GraphicalCheckBoxIsInApolasi.Checked = GraphicalCheckBoxFindIsInApolasi.Checked;
            InputTextSimpleRogzitesDatuma.Visible = false;
            InputTextSimpleRogzitesDatuma.Kotelezo = 0;
            this.InputTextSimpleRogzito.Text = MyMasterPage.getUpdater();

            // Module 17 forces the family flag on and hides all three flag checkboxes, matching
            // the family-only filter set in Page_Load.
            if (MyMasterPage.getModulID() == 17)
            {
                GraphicalCheckBoxIsInFamily.CheckState = BelneDex.CheckState.Checked;

                Fuggvenyek.Control_Functions.setControlsVisible(false, GraphicalCheckBoxIsInFamily, GraphicalCheckBoxIsInHaztartas, GraphicalCheckBoxIsInApolasi);

            }
        }

        protected void onPost(object sender, System.EventArgs e)
        {

            // Clears the required flag just before Post, so a hidden or empty recording date does
            // not block saving.
            InputTextSimpleRogzitesDatuma.Kotelezo = 0;
            MyMasterControl.Post();
        }


        protected void onUpdate(object sender, System.EventArgs e)
        {
            // Stamps today's date before switching to edit mode, so an edited record carries the
            // modification date.
            InputTextSimpleRogzitesDatuma.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(false);
            MyMasterControl.Edit();
        }

        protected void onDelete(object sender, EventArgs e)
        {
            // A fresh connection is opened for Delete and disposed by the using block after Delete
            // returns.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State == ConnectionState.Open))
                {
                    con.Open();
                }
                MyMasterControl.Delete(con);

            }
        }//onDelete()


        protected void onSzinkronizal(object sender, EventArgs e)
        {
            // Passes table SzeRokoniAg with ID, MainID, MEGNEVEZES and Ours as columns;
            // onSzinkronizalHivatal passes the same arguments to syncAllTable.
            MyMasterControl.syncJarasTable("SzeRokoniAg", true, "ID", "MainID", "MEGNEVEZES", "Ours");
        }

        protected void onSzinkronizalHivatal(object sender, EventArgs e)
        {
            MyMasterControl.syncAllTable("SzeRokoniAg", true, "ID", "MainID", "MEGNEVEZES", "Ours");

        }

        /// <summary>
        /// Joins the checked flags with OR and wraps them in parentheses. Example: Haztartas and
        /// Apolasi checked gives "(isInHaztartas=1 OR isInApolasi=1)"; nothing checked gives "".
        /// </summary>
        private string plusWhere()
        {
            string WHERE = "";
            bool hasFamily =false,
                hasApolasi = false;

            if (GraphicalCheckBoxFindIsInHaztartas.Checked)
            {
                WHERE += "isInHaztartas=1";
            }
            if (GraphicalCheckBoxFindIsInFamily.Checked)
            {
                hasFamily = true;
            }
            if (GraphicalCheckBoxFindIsInApolasi.Checked)
            {
                hasApolasi = true;
            }

            if (hasFamily)
            {
                // An OR is added only after an earlier condition, so a single flag yields
                // "(isInFamily=1)" with no leading OR.
                if (WHERE.Length > 0) WHERE += " OR ";
                WHERE += "isInFamily=1";
            }
            if (hasApolasi)
            {
                if (WHERE.Length > 0) WHERE += " OR ";
                WHERE += "isInApolasi=1";
            }
            
            // The parentheses keep the OR group together when it is joined with other conditions.
            if (WHERE.Length > 0)
            {
                WHERE = "(" + WHERE + ")";
            }
            return WHERE;
        }

        /// <summary>
        /// Narrows the select command by module. Module 13 and module 14 each swap the "1=1"
        /// placeholder for a fixed ID list, the module 14 list having one more ID. Module 17
        /// applies the family-only condition. The module values differ, so at most one branch
        /// changes the command.
        /// </summary>
        private void table_FeltetelekVis()
        {
            string modul = MyMasterPage.getModulID().ToString();
            string condition_rsz = "ag.ID IN(12,11,4,32,21,20,32,21,20,29,26,23,27,28,25,38)";
            string condition_ria = "ag.ID IN(12,11,4,32,21,20,32,21,20,29,26,23,27,28,25,38,7)";


            if (MyMasterPage.getModulID() == 13)//rsz
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("1=1", condition_rsz);
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand ?? "";
                table_Feltetelek.Visible = false;
            }
            if (MyMasterPage.getModulID() == 14)//ria
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("1=1", condition_ria);
            }

            if (MyMasterPage.getModulID() == 17)
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("1=1", "(SzeRokoniAg.isInFamily=1)");
                this.table_Feltetelek.Visible = false;
            }
        }//table_FeltetelekVis()
    }
}
