namespace kozszolgalati.pages
{
    public partial class MasterAndDetail
    {
        protected global::System.Web.UI.WebControls.Panel PanelBTN;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MasterHolder;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMasertcontrol;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl GridMasterControl;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MasterButtonsHolder;
        protected global::System.Web.UI.WebControls.TextBox TextBoxSavePage;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder DetailHolder;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlDetailcontrol;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl GridDetailControl;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder DetailButtonsHolder;
    }
}
