namespace elnedor.pages.WinIKSZ_Szoc.UserControls
{
    public partial class EgyFoJovExtendedControl
    {
        protected global::elnedor.pages.UserControls.SpecialControls.EgyFoJovControl EgyFoJovControlMegsz;

        protected global::elnedor.pages.WinIKSZ_Szoc.UserControls.SzamolFhtControl SzamolFhtControlmegsz;

        protected global::elnedor.pages.WinIKSZ_Szoc.UserControls.SzamolLftControl SzamolLftControlMegsz;
    }
}
