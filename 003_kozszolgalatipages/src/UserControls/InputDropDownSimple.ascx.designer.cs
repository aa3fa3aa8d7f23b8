namespace kozszolgalati.pages.UserControls
{
    public partial class InputDropDownSimple
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivID;

        protected global::System.Web.UI.WebControls.Label LBText;

        protected global::BelneDex.DropDownListDB DropDownListValue;
    }
}
