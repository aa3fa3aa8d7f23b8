namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class Szerepkorok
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
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextCsoportNev;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextCsoportNev;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonCheck_All;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonCheck_None;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::BelneDex.TextBoxDB TextBoxDBVisible;
        protected global::BelneDex.TextBoxDB TextBoxDBmodul;
        protected global::BelneDex.TextBoxDB TextBoxDBstandard;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListUserModuls;
    }
}
