namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class KiegeszitoAdatFajtak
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
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllFormaID;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel PanelControlChange;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownControlType;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSort;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSort;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderMaxLength;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMaxLength;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleValtozo;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
    }
}
