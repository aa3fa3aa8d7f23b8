namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class CimTelepules
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData2;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster2;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.Label LabelOrszagID;
        protected global::BelneDex.DropDownListDB DropDownListOrszagID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextIrszam;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextTelepulesNev;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline6;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPTellKodID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPTellIrszamKodID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimplePugyShortName;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline1;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.FokaKod MyFokaKod;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_ID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_KOD;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFSZH_TELEPULESID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_TELEPULESID;
        protected global::System.Web.UI.WebControls.SqlDataSource DSOrszag;
        protected global::System.Web.UI.WebControls.SqlDataSource qumegye;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellTelepules;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellIrszam;
    }
}
