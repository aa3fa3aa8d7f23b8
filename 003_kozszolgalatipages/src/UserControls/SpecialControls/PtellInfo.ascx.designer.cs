using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtellInfo
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPtellInfo;
        protected global::System.Web.UI.WebControls.Panel PanelPtellInfo;
        protected global::System.Web.UI.WebControls.Label LabelPtellInfoCaption;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonRefresh;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPtellInfoClose;
        protected InputDate InputDatePtellInfo;
        protected global::System.Web.UI.WebControls.Label LabelPtellInfo;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListPtellInfo;
        protected InputTextSimple InputTextSimpleJogcim;
        protected InputTextSimple InputTextSimpleEllazon;
        protected global::System.Web.UI.WebControls.GridView GridViewPtellInfo;
        protected global::System.Web.UI.WebControls.SqlDataSource dsPtellInfo;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderPtellInfo;
    }
}
