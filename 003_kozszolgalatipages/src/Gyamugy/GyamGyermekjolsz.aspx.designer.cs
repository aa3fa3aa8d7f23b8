namespace kozszolgalati.pages.Gyamugy
{
    public partial class GyamGyermekjolsz
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;

        protected global::System.Web.UI.WebControls.Panel PanelSzukitoMezok;

        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;

        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;

        protected global::System.Web.UI.WebControls.GridView GridViewData;

        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;

        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;

        protected global::AjaxControlToolkit.TabContainer TabContainer2;

        protected global::AjaxControlToolkit.TabPanel TabPanel1;

        protected global::System.Web.UI.WebControls.Panel PanelAdatok;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;

        protected global::BelneDex.TextBoxDB TextBoxDBnev;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValSzeUgyfelID;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;

        protected global::System.Web.UI.WebControls.Literal Literaltelepulesid;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairstelepulesid;

        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCimHely;

        protected global::System.Web.UI.WebControls.Literal Literalutcaid;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairsutcaid;

        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUtca;

        protected global::System.Web.UI.WebControls.Literal Literalhazszam;

        protected global::BelneDex.TextBoxDB TextBoxDBhazszam;

        protected global::kozszolgalati.pages.UserControls.Popup PopupCimHely;

        protected global::kozszolgalati.pages.UserControls.Popup PopupUtca;
    }
}
