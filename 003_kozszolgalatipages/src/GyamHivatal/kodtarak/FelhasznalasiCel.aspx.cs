/*
 * Runs a code-table page for GyHivFelhasznalasiCel on the WinIKSZ master page and its
 * MasterControl toolbar. Page_Load binds the grid, filter, tabs and detail panel to dsMaster
 * through the master. It then replaces the toolbar's own edit, cancel, back and delete handlers
 * with the page's handlers and adds sync buttons. Selecting a row or pressing New decides which
 * fields are shown, enabled and mandatory, and both paths fill the recorder box from getUpdater.
 */
using Fuggvenyek;
using kozszolgalati;
using System;
using System.Data;
using System.Security.Policy;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.GyamHivatal.kodtarak
{
    public partial class FelhasznalasiCel : System.Web.UI.Page
    {
        /// <summary>
        /// Master page and its toolbar, fetched at the start of every Page_Load before any other
        /// step uses them.
        /// </summary>
        private WinIKSZ MyMasterPage;

        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            Control_Functions.setKotelezo(new Control[] { LabelMEGNEVEZES });

            #region EventHandlers
            // Handlers fire in subscription order, so this one runs before anything
            // InitLeszarmazottDataSzukito subscribes, and GridViewData_SelectedIndexChanged, added
            // afterwards, runs after it.
            GridViewData.SelectedIndexChanged += new EventHandler(GridViewData_SelectedIndexChangedBefore);
            #endregion

            MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster, this.TabContainer2, PanelAdatok, "GyHivFelhasznalasiCel", "ID", dsMaster, IsPostBack, this.ImageButtonReturn);


            // Panel sizing is set only on the first request.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            GridViewData.SelectedIndexChanged += new EventHandler(GridViewData_SelectedIndexChanged);

            #region Master Esemenyek
            // Each disable call comes before the matching Click subscription, so the page's
            // handler takes over that button. The New button keeps its own behaviour, and onNew
            // only adds to it.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);

            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(onCancel);

            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(onBack);

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);

            Control[] cmdb = MyMasterControl.buttonAddfirst("BrowseSzinkron", "~/images_elemek/KSZH_MERGE_28_28.png", "Szinkronizálás");
            // Masik esemeny
            ((ImageButton)cmdb[0]).Click += new System.Web.UI.ImageClickEventHandler(this.onSzinkronizal);
            // The sync button is placed in relation to the New button, and its click runs
            // syncJarasTable.
            MyMasterControl.addPlusControls(cmdb, this.MyMasterControl.getNewButton(), true, true);

            // The sync-all button is offered only to administrators.
            if (MyMasterPage.IsAdmin)
            {
                Control[] cmdbAll = MyMasterControl.buttonAddfirst("BrowseSzinkronAll", "~/images_elemek/STR_MERGE_28.png", "Szinkronizál mindent");
                // Masik esemeny
                ((ImageButton)cmdbAll[0]).Click += new System.Web.UI.ImageClickEventHandler(this.onSzinkronizalHivatal);
                MyMasterControl.addPlusControls(cmdbAll, this.MyMasterControl.getNewButton(), true, true);
            }

            MyMasterControl.addEventVisiblePluss(null, null);

            #endregion

            PopupPtellKodtar.myInit(this.BrowseButtonFelhcel, "PTell_Kodtabla", this.TextBoxInPairsPtellID, "ID", PanelAdatok, MyMasterControl.getPanelBTN());
            
        }

        private void GridViewData_SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            // A selected existing row shows the recording date and makes it mandatory. onNew hides
            // the field and drops the requirement.
            TextBoxDBRogzitesDatuma.Visible = LabelRogzitesDatuma.Visible = true;
            TextBoxDBRogzitesDatuma.Kotelezo = 1;
        }

        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When CheckBoxOurs is checked, the row cannot be deleted and its MEGNEVEZES cannot be
            // edited. An unchecked row allows both.
            MyMasterControl.setVisibleDelete(!CheckBoxOurs.Checked);
            TextBoxMEGNEVEZES.Enabled = !CheckBoxOurs.Checked;
            TextBoxDBRogzito.Text = MyMasterPage.getUpdater();
        }


        protected void onCancel(Object sender, EventArgs e)
        {
            MyMasterControl.Cancel(true);
        }

        // Vissza gomb lenyomása
        protected void onBack(Object sender, EventArgs e)
        {
            MyMasterControl.Back(true);
        }

        // Új adat létrehozása
        protected void onNew(Object sender, EventArgs e)
        {
            // A new record starts with an editable name and a hidden, optional recording date.
            TextBoxMEGNEVEZES.Enabled = true;
            TextBoxDBRogzitesDatuma.Visible = LabelRogzitesDatuma.Visible = false;
            TextBoxDBRogzitesDatuma.Kotelezo = 0;
            TextBoxDBRogzito.Text = MyMasterPage.getUpdater();
        }

        // Adat módosítása
        protected void onUpdate(Object sender, EventArgs e)
        {
            // The recording date is stamped with today before Edit runs.
            TextBoxDBRogzitesDatuma.Text = StringFunctions.DateAndAgeFunctions.formatDateNow();
            MyMasterControl.Edit();
        }

        // Törlés
        protected void onDelete(Object sender, EventArgs e)
        {
            // Delete gets an open connection, which closes when the using block ends.
            using (SqlConnection SqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!SqlConn.State.Equals(ConnectionState.Open))
                {
                    SqlConn.Open();
                }

                MyMasterControl.Delete(SqlConn);
            }
        }

        protected void onSzinkronizal (object sender, EventArgs e)
        {
            // Both sync handlers pass the same table and columns (ID, MainID, MEGNEVEZES, Ours).
            // They differ only in calling syncJarasTable or syncAllTable.
            MyMasterControl.syncJarasTable("GyHivFelhasznalasiCel", true, "ID", "MainID", "MEGNEVEZES", "Ours");
        }

        protected void onSzinkronizalHivatal(object sender, EventArgs e)
        {
            MyMasterControl.syncAllTable("GyHivFelhasznalasiCel", true, "ID", "MainID", "MEGNEVEZES", "Ours");
        }

    }
}
