namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Hivatal_Adatok
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;

        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;

        protected global::System.Web.UI.WebControls.GridView GridViewData;

        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;

        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;

        protected global::AjaxControlToolkit.TabContainer TabContainer2;

        protected global::AjaxControlToolkit.TabPanel TabPanel1;

        protected global::System.Web.UI.WebControls.Panel PanelAdatok;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;

        protected global::kozszolgalati.pages.UserControls.InputText InputTextIntezmenyNev;

        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonTelepulesNev;

        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUtcaNev;

        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleHazszam;

        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleTelefon;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderImportAzon;

        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFax;

        protected global::kozszolgalati.pages.UserControls.InputText InputTextEMail;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;

        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUgyintezo;

        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;

        protected global::kozszolgalati.pages.UserControls.Popup PopupCimHely;

        protected global::kozszolgalati.pages.UserControls.Popup PopupUtca;

        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyintezo;
    }
}
