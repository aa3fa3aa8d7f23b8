namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FHTXLSTetelek
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;

        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;

        protected global::System.Web.UI.WebControls.Label LabelCaption;

        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;

        protected global::System.Web.UI.WebControls.GridView GridViewData;

        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;

        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;

        protected global::AjaxControlToolkit.TabContainer TabContainer2;

        protected global::AjaxControlToolkit.TabPanel TabPanel1;

        protected global::System.Web.UI.WebControls.Panel PanelAdatok;

        protected global::BelneDex.TextBoxDB TextBoxDBID;

        protected global::System.Web.UI.WebControls.Literal LiteralAdatok;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonNyomtat;
    }
}
