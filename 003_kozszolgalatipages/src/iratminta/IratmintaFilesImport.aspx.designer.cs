namespace kozszolgalati.pages.iratminta
{
    public partial class IratmintaFilesImport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Start;
        protected global::System.Web.UI.WebControls.Literal Result;
    }
}
