namespace kozszolgalati.pages.UserControls
{
    public partial class InputTextSimple
    {
        protected global::System.Web.UI.WebControls.Panel PanelText;

        protected global::System.Web.UI.WebControls.Label LBText;

        protected global::BelneDex.TextBoxDB TBText;

        protected global::System.Web.UI.WebControls.Label LabelUnit;
    }
}
