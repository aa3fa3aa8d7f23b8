/*
 * Lets users view and edit BerLakPontRendszerSzemelyekre rows but not create or delete them. The
 * new button is hidden on every load, and every row selection hides the delete button and its
 * label.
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
    public partial class BerLakPoRendSzemelyreForm : Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonNewVisible = false;

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakPontRendszerSzemelyekre", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;

            //Textboxok szélességének beállítása
            Control_Functions.setPanelAdatokWidth(PanelAdatok);

            if(!IsPostBack)
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
        }

        void OnSelect(object sender, EventArgs e)
        {
            // This runs on each row selection, after Page_Load, so it sets the delete controls'
            // visibility for the record just selected.
            MyMasterControl.getLblMaster_DeleteButton().Visible = MyMasterControl.getDeleteButton().Visible = false;
        }
    }
}
