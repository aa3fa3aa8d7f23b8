namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class EgyszeruUtalasRaiffeisen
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
        protected global::System.Web.UI.WebControls.Label LabelCaptionAllomanyadat;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTerhelesDatuma;
        protected global::System.Web.UI.WebControls.Label LabelHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHivatalSzamlaszam;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.SqlDataSource DSSzamlaszam;
        protected global::System.Web.UI.WebControls.Label LabelKezdemenyezokozl;
        protected global::System.Web.UI.WebControls.TextBox TextBoxKezdemenyezokozl;
        protected global::System.Web.UI.WebControls.Label LabelCaptionNyomtatvany;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAtadojegyzek;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKozlemeny;
    }
}
