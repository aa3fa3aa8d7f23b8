namespace kozszolgalati.pages.GyamHivatal.UserControls
{
    public partial class BirosagPlus
    {
        protected global::System.Web.UI.WebControls.Panel BirosagAdatok;

        protected global::System.Web.UI.WebControls.Label LabelCaptionItelet;

        protected global::System.Web.UI.WebControls.Label LabelBirJogiSzemelyID;

        protected global::BelneDex.DropDownListDB DropDownListDBBirJogiSzemelyID;

        protected global::System.Web.UI.WebControls.SqlDataSource dsBirHiv;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlBirHivBrowse;

        protected global::System.Web.UI.WebControls.Label LabelBirIteletSzam;

        protected global::BelneDex.TextBoxDB TextBoxDBBirIteletSzam;

        protected global::kozszolgalati.pages.UserControls.InputDate InputDateBirDatum;

        protected global::kozszolgalati.pages.UserControls.InputDate InputDateBirJogeros;

        protected global::System.Web.UI.WebControls.Label LabelBirOsszeg;

        protected global::BelneDex.TextBoxDB TextBoxDBBirOsszeg;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderBirOsszeg;
    }
}
