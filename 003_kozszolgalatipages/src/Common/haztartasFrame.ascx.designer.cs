namespace kozszolgalati.pages.Common
{
    public partial class HaztartasFrame
    {
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.SqlDataSource DSDetails;
        protected global::System.Web.UI.WebControls.Label LitNincsHazt;
        protected global::System.Web.UI.WebControls.Literal Lit1;
        protected global::System.Web.UI.WebControls.Literal LitEgyuttelok;
        protected global::System.Web.UI.WebControls.Literal Lit2;
        protected global::System.Web.UI.WebControls.Literal LitGyermekek;
        protected global::System.Web.UI.WebControls.Literal Lit3;
        protected global::System.Web.UI.WebControls.Literal LitCsalad;
        protected global::System.Web.UI.WebControls.Literal Lit4;
        protected global::System.Web.UI.WebControls.Literal LitAzon;
    }
}
