namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class MasterControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelBTN;

        protected global::System.Web.UI.WebControls.Panel PanelButtonpluss_one;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_NewButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_NewButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_PostButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_PostButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_PostDontCloseButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_PostDontCloseButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_EditButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_EditButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_EditDontCloseButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_EditDontCloseButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_DeleteButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_DeleteButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_CancelButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_CancelButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_BackButton;

        protected global::System.Web.UI.WebControls.Label LblMaster_BackButton;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonMaster_PrintButton;

        protected global::System.Web.UI.WebControls.Label LblPrint;

        protected global::System.Web.UI.WebControls.Label LblPrint_BackButton;
    }
}
