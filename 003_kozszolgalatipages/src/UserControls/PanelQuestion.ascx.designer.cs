namespace kozszolgalati.pages.UserControls
{
    public partial class PanelQuestion
    {
        protected global::System.Web.UI.WebControls.Panel PanelQuestionFinish;

        protected global::System.Web.UI.WebControls.Label LabelCondition;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonQuestionOk;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonQuestionCancel;

        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderQuestionFinish;
    }
}
