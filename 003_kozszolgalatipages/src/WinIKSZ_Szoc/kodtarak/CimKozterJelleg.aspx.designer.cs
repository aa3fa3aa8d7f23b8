namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class CimKozterJelleg
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.Label LabelPtellID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPtellID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonKozteruletJellege;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_ID;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.FokaKod MyFokaKod;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateModifyDate;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsModifyUserID;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKozteruletJellege;
    }
}
