/*
 * Code-behind for a master-detail page whose detail panel combines a client block, a linked
 * representative block and an administrator drop-down. A second tab holds a temporary sub-list of
 * proposed guardians, each picked through its own client control. Page_Load wires everything on
 * every request: grid captions and the administrator list only on first load, then the master
 * toolbar, the client and representative controls, and the sub-list, which is registered with the
 * master control through a TempOperation. Row selection and New load the client and representative
 * blocks over one shared connection, and Edit and Post write them back into their TextBoxDB fields
 * before saving. When the page was opened for direct editing, a successful save or Back/Cancel
 * closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Web.Security;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class JogNyiCsekepKorla : System.Web.UI.Page
    {
        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                GyHivCommon.setGridMegnevezesek(GridViewData);
                GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID, false);
            }
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivJognyilCselkepKorlaMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }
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

            // MyKepviseloAdatai is set up before MyUgyfelAdatok, which receives it as an argument.
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, null, null, MyKepviseloAdatai, null, null, true);

            // GondnokJavasolt
            MyGondJavGondnokID.init(TextBoxDBGondJavGondnokID, this.Page, MyMasterPage, PanelGondnJavasolt, null, null, null, null, null, false);
            MyGondJavGondnokID.GetPopup.Caption = "Gondnok kijelölés";

            bool isModal = MyMasterPage.getMasterControl().isModal();
            TempControlGondnJavasolt.initPage(PanelGondnJavasolt, MyMasterPage, isModal);
            // Registers the sub-list with the master control by passing the tab ID, the temp
            // control, its data source and the table and key names exactly as written.
            MyMasterControl.putListTempTable(new Classes.TempOperation
                (
                    TabPanelGondnJavasolt.ID, TempControlGondnJavasolt, dsGondnJavasolt, "GyHivJognyilCselkepKorlaGondnJavasolt", "FKID", "ID", MyMasterPage, isModal
                )
            );
            // As on the master toolbar, the default new and save handlers are disabled before the
            // page's own handlers are attached.
            TempControlGondnJavasolt.disableNewHandler();
            TempControlGondnJavasolt.ButtonAdd.Click += new ImageClickEventHandler(OnGondJavNew);
            TempControlGondnJavasolt.disableSaveHandler();
            TempControlGondnJavasolt.ButtonSave.Click += new ImageClickEventHandler(OnGondJavSave);
            TempControlGondnJavasolt.GridViewtemp.SelectedIndexChanged += new EventHandler(OnGondJavSelect);

        }

        private void OnBackCancel(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Only a page opened for direct editing closes its window; otherwise this handler does
            // nothing.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }


        private void OnNew(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }

                // Both blocks are cleared for the new record, then the client block is reloaded
                // from whatever its ID box holds.
                MyKepviseloAdatai.resetDataControls(conn);
                GyHivCommon.resetUgyintField(DropDownListUgyintID);
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }

                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok });

                // These loads run after SelectedIndex, so they run once the selected row's values
                // are in the panel.
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
                MyKepviseloAdatai.loadDataControls(conn);
            }
        }

        private void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The blocks' current values are written into their TextBoxDB fields before Edit, so
            // the save includes them.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyMasterControl.Edit(true);
            // After a failed save the window stays open, so the error stays on screen.
            if (MyMasterControl.IsPostError)
            {
                return;
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Same order as OnEdit: write the blocks into their fields, then Post, then close only
            // if there was no error and the page was opened for direct editing.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyMasterControl.Post(true);
            if (MyMasterControl.IsPostError)
            {
                return;
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

  
        // GondnokJavasolt
        private void OnGondJavNew(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // tempNew runs first; the guardian ID is then cleared, so loading the client control
            // from it shows an empty guardian.
            TempControlGondnJavasolt.tempNew();
            TextBoxDBGondJavGondnokID.Text = string.Empty;
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }
                MyGondJavGondnokID.loadFromTextBoxDB(conn);
            }
        }

        private void OnGondJavSave(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            MyGondJavGondnokID.saveToTextBoxDB();
            // The chosen guardian's name and birth date are copied into the row's display fields
            // before tempSave, so they are saved together with the ID.
            InputTextGondJavUgyfelNev.Text = MyGondJavGondnokID.GetNev;
            InputTextGondJavSzulIdo.Text = MyGondJavGondnokID.GetSzulIdoAsString;
            TempControlGondnJavasolt.tempSave();
        }

        private void OnGondJavSelect(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }
                // Reloads the guardian control from its ID box after a sub-list row is selected.
                MyGondJavGondnokID.loadFromTextBoxDB(conn);
            }
        }

    }
}
