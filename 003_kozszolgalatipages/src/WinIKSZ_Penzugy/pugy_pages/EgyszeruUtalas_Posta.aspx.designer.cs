namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class EgyszeruUtalasPosta
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownListHivatalSzamlaszam;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextNapiSorszam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTerhelesDatuma;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxFeladoNyomtat;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxPEKNyomtat;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxElectra;
        protected global::System.Web.UI.WebControls.Label LabelHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKozlemeny;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAtadojegyzek;
    }
}
