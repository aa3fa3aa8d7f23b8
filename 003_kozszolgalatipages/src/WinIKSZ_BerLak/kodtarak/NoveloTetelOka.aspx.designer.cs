namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak {
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;


    public partial class NoveloTetelOka {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainerNoveloTetelOkaMain;
        protected global::AjaxControlToolkit.TabPanel TabPanelNoveloTetelOka1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;

        protected global::kozszolgalati.pages.UserControls.InputText InputTextMegnevezes;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSzazalek;

        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzazalek;

        protected global::System.Web.UI.WebControls.CheckBox CheckBoxAktiv;
    }
}
