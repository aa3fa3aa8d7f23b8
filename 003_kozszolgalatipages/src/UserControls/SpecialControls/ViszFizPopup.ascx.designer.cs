using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class ViszFizPopup
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPost2;
        protected global::System.Web.UI.WebControls.Panel PanelPayBack;
        protected global::System.Web.UI.WebControls.Label LabelKepviseltCaption;
        protected global::System.Web.UI.WebControls.Label LabelOsszeg;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxOsszeg;
        protected global::BelneDex.TextBoxDB TextBoxPayBack;
        protected global::System.Web.UI.WebControls.Label LabelHatarozatSzam;
        protected global::BelneDex.TextBoxDB TextBoxDBHatarozatSzam;
        protected InputDate InputDateHatarozatKelte;
        protected InputDate InputDateHatarozatJogeros;
        protected global::System.Web.UI.WebControls.Label LabelMegjegyzes;
        protected global::BelneDex.TextBoxDB TextBoxmegjegyzes;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPayBack_YES;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPayBack_NO;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderPayBack;
    }
}
