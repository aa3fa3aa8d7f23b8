namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class CimUtca
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextKozteruletNev;
        protected global::System.Web.UI.WebControls.Label LabelJellegID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListJellegID;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected global::System.Web.UI.WebControls.Label LabelCimUtcaCsopNev;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListCsoportID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimplePugyShortName;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateModifyDate;
        protected global::System.Web.UI.WebControls.Label lblModifyUserID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsModifyUserID;
        protected global::System.Web.UI.WebControls.HyperLink hLogView;
        protected global::System.Web.UI.WebControls.Image imgLogView;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::BelneDex.TextBoxDB TextBoxDBUtcaNev;
        protected global::System.Web.UI.WebControls.SqlDataSource dsKozterulet;
        protected global::System.Web.UI.WebControls.SqlDataSource dsCimUtcaCsopNev;
    }
}
