namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class EgyszeruListaEv
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanelExcel;
        protected global::System.Web.UI.WebControls.Panel PanelExcel;
        protected global::System.Web.UI.WebControls.Label LabelAllTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListAllTip;
        protected global::System.Web.UI.WebControls.HyperLink hyl;
        protected global::System.Web.UI.WebControls.Label LabelEv;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorYear;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderYear;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderYear1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxYear;
        protected global::AjaxControlToolkit.NumericUpDownExtender KulonbsegNumericUpDownExtender;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonUp;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonDown;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_PrintButton;
        protected global::System.Web.UI.WebControls.Label LblPrintButton;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton;
    }
}
