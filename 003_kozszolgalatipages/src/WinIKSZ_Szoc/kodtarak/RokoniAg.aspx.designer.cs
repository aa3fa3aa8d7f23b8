namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class RokoniAg
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.HtmlControls.HtmlTable table_Feltetelek;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxFindIsInHaztartas;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxFindIsInFamily;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxFindIsInApolasi;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxOurs;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxIsInHaztartas;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMEGNEVEZES;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSorrend;
        protected global::System.Web.UI.WebControls.Label LabelRokoniAg;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsRokoniag;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonRokoniag;
        protected global::System.Web.UI.WebControls.Label LabelPtellIDApoloSzemely;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPtellIDApoloSzemely;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonApoloSzemely;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxIsInFamily;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxIsInApolasi;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRogzito;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRogzitesDatuma;
        protected global::BelneDex.TextBoxDB TextBoxDBMainId;
        protected global::kozszolgalati.pages.UserControls.Popup PopupRokoniag;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellApoloSzemely;
    }
}
