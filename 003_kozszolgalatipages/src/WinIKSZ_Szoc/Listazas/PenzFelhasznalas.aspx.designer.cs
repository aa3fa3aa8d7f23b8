namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class PenzFelhasznalas
    {
        protected global::System.Web.UI.WebControls.Label LabelEv;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorYear;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderYear;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderYear1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxYear;
        protected global::AjaxControlToolkit.NumericUpDownExtender KulonbsegNumericUpDownExtender;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonUp;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonDown;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewMaster;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanelMaster;
        protected global::System.Web.UI.WebControls.Panel PanelMasterAdatok;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton1;
        protected global::System.Web.UI.WebControls.ImageButton ButtonPrint;
        protected global::System.Web.UI.WebControls.Label LblPrint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton2;
        protected global::System.Web.UI.WebControls.ImageButton ButtonPrintHavi;
        protected global::System.Web.UI.WebControls.Label LblPrint_BackButton;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarakDetail;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlDetail;
        protected global::System.Web.UI.WebControls.GridView GridViewDetail;
        protected global::System.Web.UI.WebControls.SqlDataSource dsDetail;
        protected global::System.Web.UI.WebControls.Panel PanelDetail;
        protected global::AjaxControlToolkit.TabContainer TabContainerDetail;
        protected global::AjaxControlToolkit.TabPanel TabPanelDetail;
        protected global::System.Web.UI.WebControls.Panel PanelDetailAdatok;
        protected global::BelneDex.TextBoxDB TextBoxDBEloiranyzatID;
    }
}
