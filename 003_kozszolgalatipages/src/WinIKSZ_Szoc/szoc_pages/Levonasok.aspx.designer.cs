namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
    {
    public partial class Levonasok
        {
        protected global::System.Web.UI.WebControls.Panel PanelLevonasok;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewMaster;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonFelvetelID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextEllatott;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextEllatas;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextJogcim;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownLevonasJogcimID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlLevonasJogcim;
        protected global::System.Web.UI.WebControls.Label LabelSzazalek;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSzazalek;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorSzazalek;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderSzazalek;
        protected global::BelneDex.TextBoxDB TextBoxDBSzazalek;
        protected global::System.Web.UI.WebControls.Label LabelOsszeg;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::BelneDex.TextBoxDB TextBoxDBOsszeg;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlLevMertek;
        protected global::System.Web.UI.WebControls.Label LabelLevonasKezdete;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLevonasKezdete;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderLevonasKezdete;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderLevonasKezdete;
        protected global::BelneDex.TextBoxDB TextBoxDBLevonasKezdete;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderLevonasKezdete;
        protected global::System.Web.UI.WebControls.Label LabelLevonasVege;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderLevonasVege;
        protected global::BelneDex.TextBoxDB TextBoxDBLevonasVege;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderLevonasVege;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlLevonasVege;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUtalasTipusID;
        protected global::System.Web.UI.WebControls.Label LabelCelJogiSzemelyID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsCelJogiSzemelyID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCelJogiSzemely;
        protected global::System.Web.UI.WebControls.Label LabelCelUgyfelID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsCelUgyfelID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlCelSzemely;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCelUgyfel;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSzulIdo;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMegallTamFormaID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFogyasztoiSzam;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFizetoKod;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextAzonosito3;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextAzonosito4;
        protected global::BelneDex.TextBoxDB TextBoxDBKifizetes;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxLevonasUtalasa;
        protected global::kozszolgalati.pages.UserControls.Popup PopupEllFelvetel;
        protected global::kozszolgalati.pages.UserControls.Popup PopupJogiszemely;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyfel;
        }
    }
