namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class ObjectsPerm
    {
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlPage;
        protected global::System.Web.UI.WebControls.Panel PanelTree;
        protected global::System.Web.UI.WebControls.TreeView TreeViewPermission;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_EditButton;
        protected global::System.Web.UI.WebControls.Label LblMaster_EditButton;
        protected global::AjaxControlToolkit.ConfirmButtonExtender Master_EditButton_ConfirmButtonExtender;
        protected global::System.Web.UI.WebControls.Panel PanelMaster_EditButton;
        protected global::System.Web.UI.WebControls.Label LabelMaster_EditButton;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_EditButtonYES;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_EditButtonNO;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderMaster_EditButton;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_CancelButton;
        protected global::System.Web.UI.WebControls.Label LblMaster_CancelButton;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
    }
}
