namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class EgyszeruLista
    {
        protected global::kozszolgalati.pages.UserControls.DateYearAndMonthControl DateYearAndMonthControl;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_PrintButton;
        protected global::System.Web.UI.WebControls.Label LblPrintButton;
    }
}
