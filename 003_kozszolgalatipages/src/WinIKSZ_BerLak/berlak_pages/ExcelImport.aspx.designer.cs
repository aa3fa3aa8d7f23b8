namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class ExcelImport
    {
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonExport;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonExportIgenylo;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonUgyfelGeneral;
    }
}
