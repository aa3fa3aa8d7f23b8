namespace kozszolgalati
{
    public partial class Tesztelo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxList1;

        protected global::System.Web.UI.WebControls.TextBox tb1;

        protected global::System.Web.UI.WebControls.TextBox tb2;

        protected global::System.Web.UI.WebControls.Button btn;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TreeView TreeView1;
    }
}
