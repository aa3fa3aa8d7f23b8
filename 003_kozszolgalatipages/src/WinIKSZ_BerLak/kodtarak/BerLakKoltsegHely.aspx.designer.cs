namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakKoltsegHely
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainerKoltsegHelyMain;
        protected global::AjaxControlToolkit.TabPanel TabPanelKoltsegHely1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMegnevezes;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSzama;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxAktiv;
    }
}
