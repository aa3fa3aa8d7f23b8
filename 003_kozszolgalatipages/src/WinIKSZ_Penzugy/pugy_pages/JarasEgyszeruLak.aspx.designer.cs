namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class JarasEgyszeruLak
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTerhelesDatuma;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorNapiSorszam;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderNapiSorszam;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNapiSorszam;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextNapiSorszam;
        protected global::System.Web.UI.WebControls.Label LabelHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHivatalSzamlaszam;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.SqlDataSource DSSzamlaszam;
        protected global::System.Web.UI.WebControls.Label LabelKTK;
        protected global::System.Web.UI.WebControls.TextBox TextBoxKTK;
        protected global::System.Web.UI.WebControls.Label LabelKozlemeny1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListKozlemeny1;
        protected global::System.Web.UI.WebControls.Label LabelKozlemeny2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListKozlemeny2;
        protected global::System.Web.UI.WebControls.Label LabelKozlemeny3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListKozlemeny3;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonListKuldesDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateEloallitasDatuma;
        protected global::System.Web.UI.WebControls.Label LabelTetelTipus;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTetelTipus;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxSzlaSzamKieg;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListSzlaSzamKieg;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAtadojegyzek;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKozlemeny;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxCheckLenght;
    }
}
