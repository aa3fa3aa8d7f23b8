namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class GyamKirendelesAdatai
    {
        protected global::BelneDex.TextBoxDB TextBoxDBGyvGyamKirID;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyvGyamKirIDBrowse;

        protected global::System.Web.UI.WebControls.TextBox TextBoxKelte;

        protected global::System.Web.UI.WebControls.TextBox TextBoxJogeros;

        protected global::System.Web.UI.WebControls.TextBox TextBoxGYvGyamNeve;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MCRefresh;
    }
}
