namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class SzunetelesekBase
    {
        protected global::System.Web.UI.WebControls.Label LabelCondition;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorDate;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorDate2;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDate2;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderDate;
        protected global::System.Web.UI.WebControls.TextBox TextBoxDate;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_PrintButton;
        protected global::System.Web.UI.WebControls.Label LblPrintButton;
    }
}
