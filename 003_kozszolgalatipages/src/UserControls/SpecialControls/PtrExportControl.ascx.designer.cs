namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtrExportControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelExportControl;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTech;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBExecute;
        protected global::System.Web.UI.WebControls.Literal LiteralEredmeny;
        protected global::System.Web.UI.WebControls.HyperLink HLink;
    }
}
