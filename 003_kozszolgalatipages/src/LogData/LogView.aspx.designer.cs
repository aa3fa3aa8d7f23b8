namespace kozszolgalati.pages.LogData
{
    public partial class LogView
    {
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer tbcLogData;
        protected global::AjaxControlToolkit.TabPanel tbLogData;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.Label LabelUserID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsTeljesNev;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEventType;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline2;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateModifyDate;
        protected global::System.Web.UI.WebControls.TreeView TreeViewValtozasok;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextEvent;
        protected global::System.Web.UI.WebControls.Panel asdf;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEvent;
        protected global::BelneDex.TextBoxDB TextBoxDBEventType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLogField;
        protected global::System.Web.UI.WebControls.ImageButton ibtnLogField;
        protected global::System.Web.UI.WebControls.Label LblPrint_BackButton;
    }
}
