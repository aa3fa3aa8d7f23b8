namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class Palyazatok
    {
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxNemElbiralt;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateIktatasDatum;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextIktatoSzam;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogosultsagID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogcimID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUgyintezoID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKiirasDatum;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateLejaratDatum;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleBenyujtasHelye;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleBenyujtasModja;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonLakasID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleOvezet;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownAllapotID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKomfortfokozat;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzobaszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleAlapterulet;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderAlapDij;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleAlapDij;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSzamoltOsszeg;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.WebControls.Literal LabelButtonBerloJobs;
        protected global::System.Web.UI.WebControls.Panel PanelPeopleMain;
        protected global::System.Web.UI.WebControls.Literal LabelSubCaption;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUgyfelIDFind;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateSzulIdoFind;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonRefresh;
        protected global::System.Web.UI.WebControls.Label LabelButtonRefresh;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonListFeltetel;
        protected global::System.Web.UI.WebControls.Panel PanelStreets;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::System.Web.UI.WebControls.GridView GridViewStreets;
        protected global::System.Web.UI.WebControls.Panel PanelSelectedStreet;
        protected global::System.Web.UI.WebControls.Label LabelSelectedStreet;
        protected global::System.Web.UI.WebControls.GridView GridViewSelectedStreet;
        protected global::System.Web.UI.WebControls.Panel PanelMessage1;
        protected global::System.Web.UI.WebControls.Label LabelMessage1;
        protected global::System.Web.UI.WebControls.Panel PanelNewData;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonFinish;
        protected global::System.Web.UI.WebControls.Panel PanelMessage2;
        protected global::System.Web.UI.WebControls.Label LabelMessage2;
        protected global::System.Web.UI.WebControls.Panel PanelMessage3;
        protected global::System.Web.UI.WebControls.Label LabelMessage3;
        protected global::kozszolgalati.pages.UserControls.Popup PopupLakasok;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyfel;
    }
}
