namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class MessageControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelBTN;
        protected global::System.Web.UI.WebControls.TextBox TextBoxA;
        protected global::System.Web.UI.WebControls.TextBox TextBoxB;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorMessage;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderMessage;
    }
}
