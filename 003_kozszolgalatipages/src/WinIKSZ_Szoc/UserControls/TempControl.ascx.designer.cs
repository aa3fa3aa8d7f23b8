namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class TempControl
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGrid;

        protected global::System.Web.UI.WebControls.GridView GridViewTemp;

        protected global::System.Web.UI.WebControls.Panel Gombok;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonAdd;

        protected global::System.Web.UI.WebControls.Label LblAdd;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonSave;

        protected global::System.Web.UI.WebControls.Label LblSave;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonDelete;

        protected global::System.Web.UI.WebControls.Label LblDelete;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonCancel;

        protected global::System.Web.UI.WebControls.Label LblCancel;
    }
}
