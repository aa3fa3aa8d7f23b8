namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Besorolas
    {
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewEllatas;
        protected global::System.Web.UI.WebControls.SqlDataSource dsBesorolas;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanelMaster;
        protected global::System.Web.UI.WebControls.Panel PanelEllatasAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturnMaster;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlDetail;
        protected global::System.Web.UI.WebControls.GridView GridViewJogcim;
        protected global::System.Web.UI.WebControls.SqlDataSource dsJogcim;
        protected global::AjaxControlToolkit.TabContainer TabContainerDetail;
        protected global::AjaxControlToolkit.TabPanel TabPanelDetail;
        protected global::System.Web.UI.WebControls.Panel PanelAdatokJogcim;
        protected global::BelneDex.TextBoxDB TextBoxDBBesorolasID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivJogcimSzukit;
        protected global::System.Web.UI.WebControls.DropDownList DDLEv;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllFormaID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogcimID;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxMindenJogcimre;
        protected global::BelneDex.TextBoxDB TextBoxDBEllFormaID;
        protected global::BelneDex.TextBoxDB TextBoxDBJogcimID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitesDatuma;
    }
}
