namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class ViszFizControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.Label LabelUgyfel;
        protected global::System.Web.UI.WebControls.GridView GridViewUgyfel;
        protected global::System.Web.UI.WebControls.Label LabelCaptionKotelezett;
        protected global::System.Web.UI.WebControls.GridView GridViewKotlezett;
    }
}
