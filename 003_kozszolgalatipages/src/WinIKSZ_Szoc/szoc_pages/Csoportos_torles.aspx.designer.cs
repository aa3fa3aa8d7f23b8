namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Csoportos_Torles
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource DSMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.Panel PanelUjAdatok;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelvetelDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelvetelDatuma;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegallapitasDatuma;
        protected global::System.Web.UI.WebControls.Label LabelInfo;
        protected global::System.Web.UI.WebControls.Label LabelUzenet;
        protected global::System.Web.UI.WebControls.ImageButton ButtonIndit;
        protected global::System.Web.UI.WebControls.Label ButtonInditLabel;
    }
}
