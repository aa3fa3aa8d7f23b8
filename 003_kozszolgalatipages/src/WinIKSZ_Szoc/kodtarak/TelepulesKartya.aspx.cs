/*
 * Drives a master–detail page: the master grid lists TelepKartya rows keyed by KartyaID, and the
 * detail grid lists TelepKartyaZseb rows filtered through Zs.[KartyaID] together with
 * TextBoxDBKartyaID. Page_Load casts the master page and limits both data sources to active rows
 * unless the inactive checkbox is ticked. It then sets button visibility, initialises both grids
 * and attaches the event handlers again on every request. The detail control's built-in edit, post
 * and select handling is disabled and replaced by this page's methods.
 */
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using BelneDex;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class TelepulesKartya : System.Web.UI.Page
    {
        String ModulID;
        MasterAndDetail MyMasterPage;
        MasterControl MyMasterControl;
        MasterControl MyDetailControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            ModulID = WebIKSZ.getModulIDStat().ToString();
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(Panel3, null, TabContainerMaster);
                // In modal mode the inactive checkbox is cleared and hidden, so the active-only
                // filter below always applies and the user cannot switch it off.
                if (Request.Params.Get("MODAL") == "1")
                {
                    CBInaktivTamogatas.Checked = false;
                    ((Control)CBInaktivTamogatas).Visible = false;
                }
            }
            // This runs on every request before either grid is initialised, so both data sources
            // carry the Aktiv condition before they bind.
            if (!CBInaktivTamogatas.Checked)
            {
                StringFunctions.SqlStringAndWhereFunctions.addCondition(SzukitoControlMaster.DsMaster, "Aktiv = 1");
                StringFunctions.SqlStringAndWhereFunctions.addCondition(SzukitoControlDetail.DsMaster, "Aktiv = 1");
            }
            MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonNewVisible = true;
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterControl.ButtonCancelVisible = true;
            MyDetailControl.ButtonNewVisible = true;
            MyDetailControl.ButtonDeleteVisible = false;
            MyMasterControl.getLblMaster_BackButton().Text = "Vissza";
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                                                           TabContainerMaster, PanelKartyaAdatok, "TelepKartya", "KartyaID",
                                                           SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturnMaster);
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail,
                                                            TabContainerDetail, PanelZsebAdatok, "TelepKartyaZseb", "ZsebID",
                                                            SzukitoControlDetail.DsMaster, IsPostBack, TextBoxDBKartyaID, "Zs.[KartyaID]", null);
            // In modal mode the master panel is hidden. If the master grid has any rows, the first
            // one opens in edit mode; with no rows nothing is selected.
            if (Request.Params.Get("MODAL") == "1")
            {
                MyMasterPage.PanelMaster.Visible = false;

                if (SzukitoControlMaster.Grid.Rows.Count > 0)
                    SzukitoControlMaster.Grid.SetEditRow(0);
            }

            // ASP.NET does not keep event subscriptions across postbacks, so these handlers must
            // be attached in every Page_Load, before the control events fire.
            MyMasterControl.getNewButton().Click += OnNewMaster;
            SzukitoControlMaster.Grid.SelectedIndexChanged += SelectedIndexChangedMaster;

            MyDetailControl.getNewButton().Click += OnNewDetail;
            // Each disable call comes before the matching subscription, so the page's own method
            // takes over that button or grid event from the control.
            MyDetailControl.disableEditHandler();
            MyDetailControl.getEditButton().Click += OnEditDetail;
            MyDetailControl.disablePostHandler();
            MyDetailControl.getPostButton().Click += OnPostDetail;
            MyDetailControl.disableSelectHandler();
            SzukitoControlDetail.Grid.SelectedIndexChanged += SelectedIndexChangedDetail;

            
            CBInaktivTamogatas.CheckedChanged += OnInaktivChecked;
        }

        /// <summary>
        /// By the time this fires, Page_Load has already read the new checkbox state and applied or
        /// skipped the Aktiv condition. Re-running the search makes the grid show the new filter.
        /// </summary>
        private void OnInaktivChecked(object sender, EventArgs e)
        {
            SzukitoControlMaster.Find_Click();
        }

        /// <summary>
        /// A new detail row starts as active and records the current user as its recorder.
        /// </summary>
        protected void OnNewDetail(object sender, EventArgs e)
        {
            GraphicalCheckBoxZsebAktiv.Checked = true;
            ((TextBox)TextBoxDBRogzitoID).Text = MyMasterPage.getMyMasterPage().getUser();
        }

        protected void SelectedIndexChangedDetail(object sender, EventArgs e)
        {
            // SelectedIndex needs an open connection; the using block closes it when the load
            // finishes.
            using (SqlConnection Connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                Connection.Open();
                MyDetailControl.SelectedIndex(Connection, new Panel[] { PanelZsebAdatok }, null, null, null);
            }
        }

        /// <summary>
        /// Editing also stamps the current user before the panel switches into edit mode.
        /// </summary>
        protected void OnEditDetail(object sender, EventArgs e)
        {
            ((TextBox)TextBoxDBRogzitoID).Text = MyMasterPage.getMyMasterPage().getUser();
            MyDetailControl.Edit(true, null, false, new Panel[] { PanelZsebAdatok }, false);
        }


        private void OnPostDetail(object sender, ImageClickEventArgs e)
        {
            MyDetailControl.Post(true, passPanelArray: new Panel[] {PanelZsebAdatok});
        }

        /// <summary>
        /// A new master card starts as active.
        /// </summary>
        private void OnNewMaster(object sender, EventArgs e)
        {
            GraphicalCheckBoxKartyaAktiv.Checked = true;
        }

        protected void SelectedIndexChangedMaster(object sender, EventArgs e)
        {
        }
    }
}
