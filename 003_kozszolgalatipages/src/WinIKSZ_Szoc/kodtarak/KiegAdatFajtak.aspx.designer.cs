namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class KiegAdatFajtak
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
        protected global::kozszolgalati.pages.UserControls.InputText InputTextTorzsNev;
        protected global::System.Web.UI.WebControls.Label LabelControl;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListControl;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlControl;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxDBSort;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSort;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderTextBoxDBMaxLength;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMaxLength;
    }
}
