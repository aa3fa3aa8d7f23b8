namespace kozszolgalati.pages.GyamHivatal.UserControls
{
    public partial class HatarozatPlus
    {
        protected global::System.Web.UI.WebControls.Panel HatarozatAdatok;

        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;

        protected global::System.Web.UI.WebControls.Label LabelHatTipus;

        protected global::BelneDex.DropDownListDB DropDownListHatTipus;

        protected global::System.Web.UI.WebControls.Label LabelHatarozatSzam;

        protected global::BelneDex.TextBoxDB TextBoxDBHatarozatSzam;

        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatarozatKelte;

        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatarozatJogeros;

        protected global::BelneDex.TextBoxDB TextBoxDBEloirasDatum;

        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxElsoEgyedi;
    }
}
