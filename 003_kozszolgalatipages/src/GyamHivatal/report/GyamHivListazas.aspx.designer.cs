namespace kozszolgalati.pages.GyamHivatal.report
{
    public partial class GyamHivListazas
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.CheckBoxList ListazandoCheck;

        protected global::System.Web.UI.WebControls.CheckBox ChkBoxMind;

        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumBeerk;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumKelte;

        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumJogeros;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumKovFelulv;

        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumMegszKelte;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumMegszJogeros;

        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;

        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumSzulido;

        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine5;

        protected global::kozszolgalati.pages.UserControls.InputDate DatumIntezkedesAlatt;

        protected global::System.Web.UI.WebControls.DropDownList DLRendezes;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILPrint;
    }
}
