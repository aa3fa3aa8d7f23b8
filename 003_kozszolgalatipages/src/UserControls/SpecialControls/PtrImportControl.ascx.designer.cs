namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtrImportControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelExportControl;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.FileUpload FileUpLoad1;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBExecute;
        protected global::System.Web.UI.WebControls.Literal LiteralEredmeny;
    }
}
