namespace kozszolgalati.pages.Common
{
    public partial class KodTablak
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMEGNEVEZES;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOurs;
        protected global::System.Web.UI.WebControls.Literal LiteralDivApoltBegin;
        protected global::System.Web.UI.WebControls.Label LabelPtellID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPtellID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCsaladiAllapot;
        protected global::System.Web.UI.WebControls.Literal LiteralDivApoltEnd;
        protected global::BelneDex.TextBoxDB TextBoxDBTipus;
        protected global::BelneDex.TextBoxDB TextBoxDBMainId;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRogzito;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRogzitesDatuma;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;
    }
}
