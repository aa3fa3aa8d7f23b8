namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public partial class Intezmeny_Adatok
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonTelepulesNev;
        protected global::kozszolgalati.pages.UserControls.Popup PopupCimHely;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUtcaNev;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUtca;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
    }
}
