namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class Allampolgarsag
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMEGNEVEZES;
        protected global::kozszolgalati.pages.UserControls.InputText InputText1;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPTellKodID;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.FokaKod MyFokaKod;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_ID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_KOD;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;
    }
}
