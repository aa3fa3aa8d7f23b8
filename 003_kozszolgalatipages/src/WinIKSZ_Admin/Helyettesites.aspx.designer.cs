namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class Helyettesites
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
        protected global::System.Web.UI.WebControls.Label LabelHelyettesitettID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHelyettesitettID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHelyettesitettID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsHelyettesitettID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlHelyettesitettIDBrowse;
        protected global::System.Web.UI.WebControls.Label LabelHelyettesitettSzulDat;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsHelyettesitettSzulDat;
        protected global::System.Web.UI.WebControls.Label LabelHelyettesID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHelyettesID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHelyettesID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsHelyettesID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlHelyettesIDBrowse;
        protected global::System.Web.UI.WebControls.Label LabelHelyettesSzulDat;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsHelyettesSzulDat;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKezdete;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVege;
    }
}
