namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class CimOrszag
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPTellKodID;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;
    }
}
