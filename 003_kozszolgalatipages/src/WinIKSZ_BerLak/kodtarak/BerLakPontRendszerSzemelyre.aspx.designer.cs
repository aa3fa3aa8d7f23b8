namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakPoRendSzemelyreForm
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMegnevezes;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextPont;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderPont;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxActiv;
    }
}
