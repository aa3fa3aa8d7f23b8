namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class ElovezetesControl
    {
        protected global::System.Web.UI.WebControls.Panel PanelElovezetes;
        protected global::BelneDex.TextBoxDB TextBoxDBElovezUgyfelID;
        protected global::System.Web.UI.WebControls.Label LabelElovezUgyfelNev;
        protected global::BelneDex.TextBoxDB TextBoxDBElovezUgyfelNev;
        protected UgyfelAlapControl ElovezetesUgyfel;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextElovezetesHatSzama;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElovezetesHatKelte;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonElovezJogiszemelyID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElovezDatum;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextElovezIndok;
        protected global::kozszolgalati.pages.UserControls.Popup PopupElovezJogiszemelyID;
    }
}
