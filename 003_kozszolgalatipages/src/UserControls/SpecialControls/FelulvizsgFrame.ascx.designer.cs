namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FelulvizsgFrame
    {
        protected global::System.Web.UI.WebControls.Panel PanelFelulvizsgalat;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatum;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextUgyiratszam;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUgyletTipus;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKikuldDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateAtvetelDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatJogero;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownDontesTipusa;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTovabbDatum;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegszDatum;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMegszOkaID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EgyFoJovExtendedControl EgyFoJovExtendedControlFelulvizsgalat;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownPenznemID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownVegezteDolgozoID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllenorDolgozoID;
        protected global::System.Web.UI.WebControls.Panel PanelModszertan;
        protected global::System.Web.UI.WebControls.Label LabelModszertan;
        protected global::BelneDex.TextBoxDB TextBoxDBFVizsgID;
        protected global::BelneDex.TextBoxDB TextBoxDBFV_FelvetelID;
        protected global::System.Web.UI.WebControls.Panel PanelKovFelulvizsgalat;
        protected global::System.Web.UI.WebControls.Label LabelFelulvizsIdoszak;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKovFelulVizsg;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKovetkezoEllenorzes;
    }
}
