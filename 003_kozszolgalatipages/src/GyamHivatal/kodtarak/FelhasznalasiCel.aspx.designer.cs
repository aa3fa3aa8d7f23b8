namespace kozszolgalati.pages.GyamHivatal.kodtarak
{
    public partial class FelhasznalasiCel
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

        protected global::System.Web.UI.WebControls.CheckBox CheckBoxOurs;

        protected global::System.Web.UI.WebControls.Label LabelMEGNEVEZES;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_MEGNEVEZES;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderMEGNEVEZES;

        protected global::System.Web.UI.WebControls.TextBox TextBoxMEGNEVEZES;

        protected global::System.Web.UI.WebControls.Label LabelPtellID;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPtellID;

        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonFelhcel;

        protected global::System.Web.UI.WebControls.Label LabelRogzito;

        protected global::BelneDex.TextBoxDB TextBoxDBRogzito;

        protected global::System.Web.UI.WebControls.Label LabelRogzitesDatuma;

        protected global::BelneDex.TextBoxDB TextBoxDBRogzitesDatuma;

        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;

        protected global::BelneDex.TextBoxDB TextBoxDBMainId;

        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;
    }
}
