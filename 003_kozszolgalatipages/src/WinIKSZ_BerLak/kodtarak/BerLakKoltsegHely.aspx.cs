/*
 * Code-behind for the BerLakKoltsegHely code table, edited through the master page's shared filter
 * grid and the TabContainerKoltsegHelyMain detail tab. The delete button is hidden on every load,
 * and a new record starts with CheckBoxAktiv checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using kozszolgalati.pages.UserControls;
using Fuggvenyek;
using kozszolgalati.Classes;
using BelneDex;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System.Web.Services;
using AjaxControlToolkit;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakKoltsegHely : Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerKoltsegHelyMain, PanelAdatok, "BerLakKoltsegHely", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Handlers attached in code are lost between requests, so OnNew has to be attached
            // again on every load, postbacks included.
            MyMasterControl.getNewButton().Click += OnNew;

            if (!IsPostBack)
                MyMasterPage.SetControlMax(PanelKodtarak,null,null);
        }

        protected void OnNew(object sender, EventArgs e)
        {
            CheckBoxAktiv.Checked = true;
        }
    }
}
