namespace kozszolgalati.pages.WinIKSZ_Penzugy
{
    public partial class JarasEgyszUtalas
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel PanelBasic;
        protected global::kozszolgalati.pages.WinIKSZ_Penzugy.UserControls.UtalasiAdatokJaras UtalasiAdatokJarasBasic;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderWinIKSZ2;
        protected global::System.Web.UI.WebControls.Panel PanelJegyzekBeallit;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderAllomanyBealitas;
        protected global::System.Web.UI.WebControls.Label LabelCaptionElutasitas;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxEllatasbanReszesul;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxNullasOsszeg;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxSzamozas;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxJogcimenkentBont;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAlairas1;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAlairas2;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAlairas3;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleHivatalVezeto;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderPopup;
        protected global::System.Web.UI.WebControls.Label LabelUzenet;
        protected global::System.Web.UI.WebControls.Panel PanelButtons;
        protected global::BelneDex.GraphicalCheckBox ChB_Kerekit;
        protected global::System.Web.UI.WebControls.Panel PanelExcel;
        protected global::System.Web.UI.WebControls.Label LabelAllTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListAllTip;
        protected global::System.Web.UI.WebControls.HyperLink hyl;
        protected global::System.Web.UI.WebControls.ImageButton Adatkuldes;
        protected global::System.Web.UI.WebControls.Label AdatkuldesLabel;
        protected global::System.Web.UI.WebControls.ImageButton NyomtatasKep;
        protected global::System.Web.UI.WebControls.Label NyomtatasKepLabel;
        protected global::System.Web.UI.WebControls.Panel PanelExcelExportHiv1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton;
        protected global::System.Web.UI.WebControls.Panel PanelExcelExportHiv2;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport_Ap;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton_Ap;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport_Gyod;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton_Gyod;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport_Id;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton_Id;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport_Fht;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton_Fht;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport_Gy;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton_Gy;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_ExcelExport_Oth;
        protected global::System.Web.UI.WebControls.Label LblExcelExportButton_Oth;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonApolasiValtoz;
        protected global::System.Web.UI.WebControls.Label LabelApolasiValtoz;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonGyodValtoz;
        protected global::System.Web.UI.WebControls.Label LabelGyodValtoz;
        protected global::AjaxControlToolkit.ModalPopupExtender popupkesz;
        protected global::System.Web.UI.WebControls.Button popupButton;
        protected global::System.Web.UI.WebControls.Panel keszPanel;
        protected global::System.Web.UI.WebControls.Label keszUzenetLabel;
        protected global::System.Web.UI.WebControls.ImageButton HPAllomanyButton;
        protected global::System.Web.UI.WebControls.Label HPAllomanyButtonLabel;
        protected global::System.Web.UI.WebControls.ImageButton HPAllomany2Button;
        protected global::System.Web.UI.WebControls.Label HPAllomany2ButtonLabel;
        protected global::System.Web.UI.WebControls.ImageButton keszOKButton;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.ImageButton keszNOButton;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::kozszolgalati.pages.UserControls.PanelQuestion PanelQuestionList;
        protected global::kozszolgalati.pages.UserControls.PanelQuestion PanelQuestionFinish;
    }
}
