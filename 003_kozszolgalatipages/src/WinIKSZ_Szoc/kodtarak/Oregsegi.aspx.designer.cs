namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Oregsegi
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewMaster;
        protected global::System.Web.UI.WebControls.SqlDataSource qMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKezdete;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownAfaKulcsID;
        protected global::BelneDex.TextBoxDB TextBoxDBMEgysegID;
        protected global::BelneDex.TextBoxDB TextBoxDBKedvValtozoID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::BelneDex.TextBoxDB TextBoxDBPenznem;
    }
}
