namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class KorlevelControl
    {
        protected global::System.Web.UI.UpdatePanel MyUpdatePanel;
        protected InputDropDownSimple DDLUgytipus;
        protected global::System.Web.UI.WebControls.ImageButton IBMent;
        protected global::System.Web.UI.WebControls.Label LBMentve;
    }
}
