namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FokaInfo
    {
        protected global::System.Web.UI.WebControls.ImageButton IBSemmi;
        protected global::System.Web.UI.WebControls.Panel PFokaInfo;
        protected global::System.Web.UI.WebControls.ImageButton IBClose;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.TextBox TBInfoNeve;
        protected global::System.Web.UI.WebControls.TextBox TBInfoSzul;
        protected global::System.Web.UI.WebControls.ImageButton RefreshInfo;
        protected global::System.Web.UI.WebControls.Label LastRefresh;
        protected global::System.Web.UI.WebControls.GridView GridViewFokaInfo;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.GridView GridViewFokaKesz;
        protected global::AjaxControlToolkit.ModalPopupExtender MPFOKAInfo;
    }
}
