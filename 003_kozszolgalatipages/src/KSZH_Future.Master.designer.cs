namespace kozszolgalati.pages
{
    public partial class KSZH_Future
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageBody;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.XmlDataSource XmlModuls;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl container;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl main;
        protected global::System.Web.UI.WebControls.Label LABELNOVERSIO;
        protected global::System.Web.UI.WebControls.Button defbutton;
        protected global::System.Web.UI.WebControls.Literal FutLitHivatal;
        protected global::System.Web.UI.WebControls.Label LabelTESTMODE;
        protected global::System.Web.UI.WebControls.Label FutlbCaption;
        protected global::System.Web.UI.WebControls.Label FutLBLUserName;
        protected global::System.Web.UI.WebControls.LoginStatus LoginStatus;
        protected global::System.Web.UI.WebControls.Label FutLabelHelyettesito;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderCenterMaster;
        protected global::System.Web.UI.WebControls.Panel FutPanelAdmin;
        protected global::System.Web.UI.WebControls.LoginView LoginView1;
        protected global::System.Web.UI.WebControls.Label LogErrMsg;
        protected global::System.Web.UI.WebControls.TextBox Label1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxWidth;
        protected global::System.Web.UI.WebControls.TextBox TextBoxMaximalize;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl footer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl footer2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivOfferedBrowsers;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonHelp;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonAdmin;
        protected global::System.Web.UI.WebControls.Label LabelSessionInfo;
        protected global::System.Web.UI.WebControls.Panel O_Infok;
        protected global::System.Web.UI.WebControls.Panel J_Infok;
    }
}
