namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class Felhasznalovalasztas
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonDelete;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonBrowse;
        protected global::AjaxControlToolkit.AlwaysVisibleControlExtender AlwaysVisibleControlExtenderFelhasznalovalasztas;
        protected global::System.Web.UI.WebControls.Panel PanelFelhasznalovalasztas;
        protected global::System.Web.UI.WebControls.Panel Panel_Felhasznalovalasztas;
        protected global::System.Web.UI.WebControls.Label LabelFelhasznalo;
        protected global::System.Web.UI.WebControls.SqlDataSource quAdmUserHelyettUser;
        protected global::BelneDex.DropDownListDB DropDownListDBUserid;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonYES;
        protected global::System.Web.UI.WebControls.Label LbImageButtonYES;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonNO;
        protected global::System.Web.UI.WebControls.Label LbImageButtonNO;
    }
}
