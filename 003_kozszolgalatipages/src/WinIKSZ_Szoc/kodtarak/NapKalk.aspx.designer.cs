namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class NapKalk
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::kozszolgalati.pages.UserControls.NapkalulatorControl MyNapkalulatorControl;
    }
}
