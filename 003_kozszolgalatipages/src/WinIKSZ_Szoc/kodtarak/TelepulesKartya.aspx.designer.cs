namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class TelepulesKartya
    {
        protected global::BelneDex.GraphicalCheckBox CBInaktivTamogatas;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewTelepulesKartya;
        protected global::System.Web.UI.WebControls.SqlDataSource dsTelepulesKartya;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelKartyaAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturnMaster;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleKartyaMegnevezes;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRovidnev;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMertek;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKartyaAktiv;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlDetail;
        protected global::System.Web.UI.WebControls.GridView GridViewZseb;
        protected global::System.Web.UI.WebControls.SqlDataSource dsZseb;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::AjaxControlToolkit.TabContainer TabContainerDetail;
        protected global::AjaxControlToolkit.TabPanel TabPanelZseb;
        protected global::System.Web.UI.WebControls.Panel PanelZsebAdatok;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextZsebMegnevezes;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxZsebAktiv;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::BelneDex.TextBoxDB TextBoxDBZsebDetails;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::BelneDex.TextBoxDB TextBoxDBKartyaID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
    }
}
