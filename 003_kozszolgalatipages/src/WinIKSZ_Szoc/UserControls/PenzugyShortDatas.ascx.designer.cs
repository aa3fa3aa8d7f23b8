namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class PenzugyShortDatas
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonChangePasswordHidden2;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderPenzugyiOsszegek;
        protected global::System.Web.UI.WebControls.Panel PanelPenzugyiOsszegek;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label lblUgyfelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImgBtnPugyOsszegekBezar;
        protected global::System.Web.UI.WebControls.GridView GridViewPugyOsszegek;
        protected global::System.Web.UI.WebControls.SqlDataSource dsPugyAdatok;
    }
}
