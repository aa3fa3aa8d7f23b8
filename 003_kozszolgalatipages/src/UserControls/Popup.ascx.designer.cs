namespace kozszolgalati.pages.UserControls
{
    public partial class Popup
    {
        protected global::System.Web.UI.WebControls.Panel PanelPopup;

        protected global::System.Web.UI.HtmlControls.HtmlTable Tablazat;

        protected global::System.Web.UI.WebControls.Label LabelCaptionID;

        protected global::System.Web.UI.WebControls.Literal LiteralBasic;

        protected global::System.Web.UI.WebControls.Label LabelMessage;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonOK;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonClose;
    }
}
