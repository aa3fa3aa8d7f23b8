namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakJogcim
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
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMegnevezes;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleGroupID;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSorrend;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSorrend;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownSzamolasmodID;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderLejaratEv;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleLejaratEv;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderLejaratNap;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleLejaratNap;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelulvizsgalatEv;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelulvizsgalatEv;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelulvizsgalatHo;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelulvizsgalatHo;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKerekites;
        protected global::System.Web.UI.WebControls.Panel PanelKonfortPerAr;
        protected global::System.Web.UI.WebControls.Label LabelKepviseltCaption;
        protected global::System.Web.UI.WebControls.GridView GridViewTagok;
        protected global::BelneDex.TextBoxDB TextBoxDBMainID;
    }
}
