namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class UgyAlapAdatokKerelemmel
    {
        protected global::System.Web.UI.WebControls.Panel APanel;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlKerelem;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatum;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKIktatasDatum;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIktatoSzam;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextUgyiratszam;
        protected global::System.Web.UI.WebControls.Label LabelUgyint;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Val;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEVal;
        protected global::BelneDex.DropDownListDB DropDownListValue;
        protected global::System.Web.UI.WebControls.SqlDataSource dsDolgozo;
        protected global::System.Web.UI.WebControls.Panel DivEllatas;
        protected global::System.Web.UI.WebControls.Label LabelEljarasAllapot;
        protected global::BelneDex.DropDownListDB DropDownListEljarasAllapot;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateLezarasDatum;
        protected global::System.Web.UI.WebControls.Label LBEljInd;
        protected global::BelneDex.DropDownListDB DropDownListMeginditva;
        protected global::BelneDex.TextBoxDB TextBoxDBFelvetelID;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::System.Web.UI.WebControls.Literal LiteralNewRow;
        protected global::System.Web.UI.WebControls.Panel PanelElutKerelem;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextElutIktatoSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElutasitasDatum;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElutJogero;
        protected global::System.Web.UI.WebControls.Literal LiteralEndRow;
        protected global::System.Web.UI.WebControls.Button masolk;
    }
}
