namespace kozszolgalati.pages.LogData
{
    public partial class LogFieldEditor
    {
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer tbcLogFieldData;
        protected global::AjaxControlToolkit.TabPanel tbLogFieldData;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextTableName;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFieldName;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFieldCaption;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextToLogASPX;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMultiElotag;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxToLog;
        protected global::BelneDex.TextBoxDB TextBoxDBModulID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextRekordAzonosito;
    }
}
