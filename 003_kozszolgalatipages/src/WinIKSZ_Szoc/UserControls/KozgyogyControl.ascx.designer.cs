namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class KozgyogyControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelAlapAdatok;
        protected global::System.Web.UI.WebControls.Label LabelCaption;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateErv;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateGyogyszerKer;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIgazolvanySzama;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElozoIgazolvanyLejarta;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEgyeniGyKeret;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextEgyeniGyKeret;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderKoltsege;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleKoltsege;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateSzakhatosagKelte;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzakhatosagSzama;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEsetiKeret;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextEsetiKeret;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.WebControls.Panel PanelFelulvizsgalat;
        protected global::System.Web.UI.WebControls.Label LabelFelulvCaption;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTovabbFoly;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelEgyeniGyKeret;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelKoltsege;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelSzakhatosagKelte;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelSzakhatosagSzama;
    }
}
