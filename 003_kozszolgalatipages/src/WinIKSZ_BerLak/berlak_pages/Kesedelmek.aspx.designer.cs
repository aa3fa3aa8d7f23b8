namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
    {
    public partial class Kesedelmek
        {
        protected global::System.Web.UI.HtmlControls.HtmlTable Szukito;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxNemKiegyenlített;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::kozszolgalati.pages.UserControls.InputShortDate InputShortDateEsedekesseg;
        protected global::System.Web.UI.WebControls.ImageButton ButtonRefreshkerelem;
        protected global::System.Web.UI.WebControls.Label LabelRefreshkerelem;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewKesedelem;
        protected global::System.Web.UI.WebControls.SqlDataSource dsKesedelem;
        protected global::System.Web.UI.WebControls.Panel PanelKesedelem;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelKesedelemAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonBerbeAdasID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzulIdo;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleJogcim;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleBerlesDatum;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleCim;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleKomfort;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzobaszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleAlapterulet;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownTipus;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogiSzemelyID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateEsedekessegDatuma;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKiegyenlitesDatuma;
        protected global::AjaxControlToolkit.TabPanel TabPanelItems;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlFelszolitasok;
        protected global::System.Web.UI.WebControls.SqlDataSource dsItems;
        protected global::System.Web.UI.WebControls.Panel PanelAdatokTag;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatuma;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUgyiratszam;
        protected global::System.Web.UI.WebControls.Label LabelCaptionTargya;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTargya;
        protected global::BelneDex.TextBoxDB TextBoxDBKesedelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBTargyaRoviditve;
        protected global::kozszolgalati.pages.UserControls.Popup PopupBerbeAdas;
        }
    }
