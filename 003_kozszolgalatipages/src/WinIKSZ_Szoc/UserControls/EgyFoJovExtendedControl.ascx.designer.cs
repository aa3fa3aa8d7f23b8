namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class EgyFoJovExtendedControl
    {
        protected global::kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl EgyFoJovControlMegsz;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolFhtControl SzamolFhtControlmegsz;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolLftControl SzamolLftControlMegsz;
    }
}
