namespace kozszolgalati.pages.GyamHivatal
{
    public partial class Ugytipusok
    {
        protected global::System.Web.UI.WebControls.Label PageCaption;
        protected global::System.Web.UI.WebControls.Panel PanelUgyfelSzuki;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelSzuki;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlUgyfelSzukiBrowse;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MCRosszSzukites;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
    }
}
