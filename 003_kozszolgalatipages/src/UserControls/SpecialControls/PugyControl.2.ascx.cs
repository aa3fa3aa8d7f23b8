namespace kozszolgalati.pages.UserControls.SpecialControls
{
    // POTUTALAS stands apart from the rest of the control: Levonasok names the top-up payment item by it.
    public partial class PugyControl : System.Web.UI.UserControl
    {
        public static readonly string POTUTALAS = "Pótutalás kifizetése";
    }
}
