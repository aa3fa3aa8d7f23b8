namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FHTImport
    {
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.FileUpload FileUpLoad1;
        protected global::System.Web.UI.UpdatePanel PPP;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonUPLOAD;
        protected global::System.Web.UI.WebControls.DropDownList DDLAllomanyTipus;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonExport;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonTamGen;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonDelAll;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.FileUpload FileUpLoadCsalad;
        protected global::System.Web.UI.UpdatePanel UpdatePanelCsaladFileUpload;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ibtnXLSFileUpload;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ibtnXLSDataLoad;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ibtnCsaladAdatok;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ibtnDeleteAllFamilyDatas;
        protected global::System.Web.UI.WebControls.Label LabelInfo;
        protected global::System.Web.UI.WebControls.Label LabelERR;
        protected global::System.Web.UI.UpdatePanel PPP2;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonSikeresTetelek;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonHibasTetelek;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonFolyTetelek;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Panel PanelCompareReport;
        protected global::System.Web.UI.WebControls.ImageButton ButtonCompareReport;
        protected global::System.Web.UI.WebControls.Label LabelCompareReport;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonCompareSave;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReplaceEllatasAzon;
        protected global::System.Web.UI.WebControls.Label LabelReplaceEllatasAzon;
        protected global::AjaxControlToolkit.ModalPopupExtender popupkesz;
        protected global::System.Web.UI.WebControls.Button popupButton;
        protected global::System.Web.UI.WebControls.Panel keszPanel;
        protected global::System.Web.UI.WebControls.Label keszUzenetLabel;
        protected global::System.Web.UI.WebControls.ImageButton keszOKButton;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.ImageButton keszNOButton;
        protected global::System.Web.UI.WebControls.Label Label5;
    }
}
