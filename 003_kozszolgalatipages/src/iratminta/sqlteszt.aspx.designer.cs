namespace kozszolgalati.pages.iratminta
{
    public partial class sqlteszt
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager SM;

        protected global::kozszolgalati.pages.GyamHivatal.Common.ElovezetesControl ElovezetesControl;
    }
}
