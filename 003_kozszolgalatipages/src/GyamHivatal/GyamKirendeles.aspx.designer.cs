namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyamKirendeles
    {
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
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatum;
        protected global::System.Web.UI.WebControls.Label LabelUgyint;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Val;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEVal;
        protected global::BelneDex.DropDownListDB DropDownListValue;
        protected global::System.Web.UI.WebControls.SqlDataSource dsDolgozo;
        protected global::System.Web.UI.WebControls.Label LabelCaptionChildID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlGyermekID;
        protected global::System.Web.UI.WebControls.Label LabelChildsPreviousDataID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorChildsPreviousDataID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderChildsPreviousDataID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsChildsPreviousDataID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonChild;
        protected global::System.Web.UI.WebControls.Label LabelChildsPreviousDataAnyjaNeve;
        protected global::BelneDex.TextBoxDB TextBoxDBChildsPreviousDataAnyjaNeve;
        protected global::System.Web.UI.WebControls.Label LabelChildsPreviousDataAllam;
        protected global::BelneDex.TextBoxDB TextBoxDBChildsPreviousDataAllam;
        protected global::System.Web.UI.WebControls.Label LabelChildsPreviousDataLakohely;
        protected global::BelneDex.TextBoxDB TextBoxDBChildsPreviousDataLakohely;
        protected global::System.Web.UI.WebControls.Label LabelChildsPreviousDataTartHely;
        protected global::BelneDex.TextBoxDB TextBoxDBChildsPreviousDataTartHely;
        protected global::System.Web.UI.WebControls.Label LabelCaptionGondozas;
        protected global::System.Web.UI.WebControls.Label LabelGondozasGyamHiv;
        protected global::BelneDex.DropDownListDB DropDownListGyamHiv;
        protected global::System.Web.UI.WebControls.SqlDataSource dsGyamHiv;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonGyamHiv;
        protected global::System.Web.UI.WebControls.Label LabelGondozasHatarozatSzam;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorGondozasHatarozatSzam;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderGondozasHatarozatSzam;
        protected global::BelneDex.TextBoxDB TextBoxDBGondozasHatarozatSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateGondozasHatarozatKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateGondozasHatarozatJogeros;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.WebControls.Label LabelTorvKepv;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorTorvKepv;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderTorvKepv;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsTorvKepv;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonKepviselo;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKezdete;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVege;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKirendelesOka;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLineComment;
        protected global::System.Web.UI.WebControls.Label LabelTorveny;
        protected global::kozszolgalati.pages.GyamHivatal.Common.TesokCheck MyTesokCheck;
        protected global::kozszolgalati.pages.UserControls.Popup PopupChild;
        protected global::kozszolgalati.pages.UserControls.Popup PopupKepviselo;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGyhivatal;
    }
}
