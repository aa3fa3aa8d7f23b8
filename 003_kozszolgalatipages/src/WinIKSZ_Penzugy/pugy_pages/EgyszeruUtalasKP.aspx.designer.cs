namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class EgyszeruUtalasKP
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.XmlDataSource XmlActions;
        protected global::System.Web.UI.WebControls.SqlDataSource dsPenznem;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonListNyomtatvanyok;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOsszesen;
        protected global::System.Web.UI.WebControls.Label LabelCaptionNyomtatvany;
        protected global::System.Web.UI.WebControls.Label LabelHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListHivatalSzamlaszam;
        protected global::System.Web.UI.WebControls.SqlDataSource DSSzamlaszam;
    }
}
