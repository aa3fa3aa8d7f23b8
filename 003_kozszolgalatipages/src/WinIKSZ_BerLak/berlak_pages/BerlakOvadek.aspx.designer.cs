namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerlakOvadek
    {
        protected global::System.Web.UI.WebControls.Label LabelTartozo;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTartozo;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewMaster;
        protected global::System.Web.UI.WebControls.SqlDataSource dsVisszafizetendo;
        protected global::System.Web.UI.WebControls.Panel PanelMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanelMaster1;
        protected global::System.Web.UI.WebControls.Panel PanelVisszafizetendo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton2;
        protected global::System.Web.UI.WebControls.ImageButton ButtonPrint;
        protected global::System.Web.UI.WebControls.Label LblPrint_BackButton;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarakDetail;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlDetail;
        protected global::System.Web.UI.WebControls.GridView GridViewDetail;
        protected global::System.Web.UI.WebControls.SqlDataSource dsVisszafizetve;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::AjaxControlToolkit.TabContainer TabContainerDetail;
        protected global::AjaxControlToolkit.TabPanel TabPanelDetail1;
        protected global::System.Web.UI.WebControls.Panel PanelVisszafizetve;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturnDetail;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextOsszegDetail;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDateDetail;
        protected global::BelneDex.TextBoxDB TextBoxDBOvadekEloirasID;
        protected global::BelneDex.TextBoxDB TextBoxDBHatralek;
        protected global::BelneDex.TextBoxDB TextBoxDBOldOsszeg;
    }
}
