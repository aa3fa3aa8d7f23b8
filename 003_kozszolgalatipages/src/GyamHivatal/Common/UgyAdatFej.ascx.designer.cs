namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class UgyAdatFej
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanelUgyAdatfej;
        protected global::System.Web.UI.WebControls.Panel APanel;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatum;
        protected global::System.Web.UI.WebControls.Panel PanelIktatasAdatok1;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKIktatasDatum;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextKIktatoSzam;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMeginditva;
        protected global::System.Web.UI.WebControls.Panel PanelKerelemTartalma;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKerelemIrany1;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKerelemIrany2;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKerelemIrany3;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::System.Web.UI.WebControls.Panel PanelHivatal;
        protected global::System.Web.UI.WebControls.Label LabelBenyujtoHivatal;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsBenyujtoHivatalID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlBenyujtoHivatalBrowse;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.WebControls.Panel PanelBenyujto;
        protected global::System.Web.UI.WebControls.Label LabelBenyujtoID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsBenyujtoID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonBenyujtoIDBrowse;
        protected global::System.Web.UI.WebControls.TextBox TextBoxBenyusSzul;
        protected global::System.Web.UI.WebControls.TextBox TextBoxBenyusAnyus;
        protected global::System.Web.UI.WebControls.TextBox TextBoxBenyusCim;
        protected global::System.Web.UI.WebControls.TextBox TextBoxBenyusTartHely;
        protected global::System.Web.UI.WebControls.Label LabelRokoniAgID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListRokoniAgID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlRokoniAgIDBrowse;
        protected global::kozszolgalati.pages.UserControls.BreakLine GYHAFBL1;
        protected global::kozszolgalati.pages.UserControls.Popup PopupBenyujto;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextUgyiratszam;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl RequiredUgyiratszam;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUgyintID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownEljarasAllapot;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl RequiredDatum;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl ValidDatum;
        protected global::System.Web.UI.WebControls.Panel PanelDontes;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownDontesID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateLezarasDatum;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl RequiredLezarasDatum;
        protected global::System.Web.UI.WebControls.Panel PanelElutasitas;
        protected global::System.Web.UI.WebControls.Label LBElutasitas;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextElutIkt;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl RequiredKElutIktatoSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElutasitasDatum;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl RequiredKElutasitasDatum;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElutJogero;
        protected global::System.Web.UI.WebControls.Button ButtonTeszt;
    }
}
