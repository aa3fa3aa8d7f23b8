namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class EllatasJogcim
    {
        protected global::System.Web.UI.WebControls.Panel Panel_Ellatas;

        protected global::System.Web.UI.WebControls.Label LabelEllFormaID;

        protected global::BelneDex.DropDownListDB DropDownListEllFormaID;

        protected global::System.Web.UI.WebControls.Label LabelJogcimID;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorJogcimID;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderJogcimID;

        protected global::BelneDex.DropDownListDB DropDownListJogcimID;

        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonJogcim;

        protected global::BelneDex.TextBoxDB TextBoxDBEgyszeri;
    }
}
