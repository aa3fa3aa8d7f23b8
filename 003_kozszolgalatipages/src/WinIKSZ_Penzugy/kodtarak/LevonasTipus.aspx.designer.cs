namespace kozszolgalati.pages.WinIKSZ_Penzugy.kodtarak
{
    public partial class LevonasTipus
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
        protected global::kozszolgalati.pages.UserControls.InputText InputTextLevonasJogcim;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleOsszeg;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSzazalek;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzazalek;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMertek;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxAktiv;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownCelJogiSzemelyID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonJogiSzemely;
        protected global::System.Web.UI.WebControls.ImageButton Buttonalkalmaz;
        protected global::System.Web.UI.WebControls.Label LabelAlkalmaz;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownLevonasCsoportID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKshStatID;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxVisszafizetes;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPTellKodID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleDBTipus;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;
        protected global::kozszolgalati.pages.UserControls.Popup PopupJogiSzemely;
    }
}
