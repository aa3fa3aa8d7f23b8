namespace kozszolgalati.pages.Kulso.KeyStore
{
    public partial class GenKeyStore
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Step1;
        protected global::System.Web.UI.WebControls.TextBox TBFelhNev;
        protected global::System.Web.UI.WebControls.Button BTNGenKeyStore;
        protected global::System.Web.UI.WebControls.HyperLink HLKeyStore;
        protected global::System.Web.UI.WebControls.Literal LitMSG;
        protected global::System.Web.UI.WebControls.Button BTNUjra;
    }
}
