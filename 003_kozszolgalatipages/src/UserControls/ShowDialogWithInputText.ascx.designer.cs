namespace kozszolgalati.pages.UserControls
{
    public partial class ShowDialogWithInputText
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonOpenDialog;

        protected global::System.Web.UI.WebControls.Panel PanelDialog;

        protected global::System.Web.UI.WebControls.Label LabelTitle;

        protected global::kozszolgalati.pages.UserControls.InputText InputTextMinPercent;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonOK;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonCancel;

        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderSzamolFht;
    }
}
