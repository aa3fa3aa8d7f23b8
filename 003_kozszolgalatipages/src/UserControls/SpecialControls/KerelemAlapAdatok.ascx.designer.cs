namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class KerelemAlapAdatok
    {
        protected global::System.Web.UI.WebControls.Panel APanel;
        protected global::System.Web.UI.WebControls.Button masolk;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlKerelem;
        protected InputDate InputDateDatum;
        protected InputTextSimple InputTextSimpleIktatoSzam;
        protected InputDropDown InputDropDownSimpleUgyintezoID;
        protected BrowseButton BrowseButtonUgyintezo;
        protected BreakLine Breakline1;
        protected InputPairsButton InputPairsButtonKerelmezoID;
        protected InputPairsButton InputPairsButtonJogiSzemelyID;
        protected global::System.Web.UI.UpdatePanel UpdatePanelEljarasAllapot;
        protected global::System.Web.UI.WebControls.Panel AllapotPanel;
        protected InputDropDownSimple InputDropDownSimpleEljarasAllapot;
        protected InputDropDownSimple InputDropDownSimpleMeginditva;
        protected InputDropDownSimple InputDropDownEljarasiCselekmeny;
        protected global::System.Web.UI.WebControls.Literal LiteralNewRow;
        protected global::System.Web.UI.WebControls.Panel PanelElutKerelem;
        protected InputTextSimple InputTextElutIktatoSzam;
        protected InputDate InputDateElutasitasDatum;
        protected InputDate InputDateElutJogero;
        protected InputTextSimple InputTextSimpleElbirAzon;
        protected global::System.Web.UI.WebControls.Literal LiteralEndRow;
        protected global::BelneDex.TextBoxDB TextBoxDBFelvetelID;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBAllapot;
    }
}
