namespace kozszolgalati.pages.UserControls
{
    public partial class NapkalulatorControl
    {
        protected global::System.Web.UI.WebControls.Panel naptarPanel;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBClose;

        protected global::System.Web.UI.WebControls.TextBox InduloDatumTextBox;

        protected global::System.Web.UI.WebControls.TextBox CelDatumTextBox;

        protected global::System.Web.UI.WebControls.TextBox KulonbsegTextBox;

        protected global::System.Web.UI.WebControls.RadioButton NaptariNapRadioButton;

        protected global::System.Web.UI.WebControls.RadioButton MunkaNapRadioButton;

        protected global::System.Web.UI.WebControls.Button SzamolButton;
    }
}
