namespace kozszolgalati.pages.Common
{
    public partial class SzlaSzallito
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
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzallitoNev;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsSzallitoTelepulesID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCimHely;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsSzallitoUtcaID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUtca;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzallitoHazszam;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline3;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleTelefon;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFax;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEmail;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline2;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzallitoBank;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzallitoSzamlaszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzallitoAdoszam;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFizetesiModID;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListSzamlaTipus;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimplePeldanyszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFizetesiHatarido;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline1;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox TextBoxMegjegyzes;
        protected global::kozszolgalati.pages.UserControls.Popup PopupCimHely;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUtca;
    }
}
