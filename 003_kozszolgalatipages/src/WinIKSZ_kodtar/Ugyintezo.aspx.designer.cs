namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class Ugyintezo
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextDolgozoNev;
        protected global::System.Web.UI.WebControls.Label LabelUserID;
        protected global::System.Web.UI.WebControls.SqlDataSource DSUserid;
        protected global::BelneDex.DropDownListDB DropDownListDBUserID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.Felhasznalovalasztas Uservalasztas;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextMunkahelyNeve;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonTelepulesNev;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUtcaNev;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleHazszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleTelefon;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateSzulIdo;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMunkaVege;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::BelneDex.TextBoxDB TextBoxDBTipusID;
        protected global::System.Web.UI.WebControls.Literal LiteralGyermekJolsz;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsGyermekJolsz;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonGyermekJolsz;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListMunkakorID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonMunkakor;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxAktiv;
        protected global::kozszolgalati.pages.UserControls.BreakLine BlKSH;
        protected global::System.Web.UI.WebControls.Panel PanelKSH1206;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKshVegzettsege;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKshMunkakor;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUtca;
        protected global::kozszolgalati.pages.UserControls.Popup PopupTelepules;
        protected global::kozszolgalati.pages.UserControls.Popup PopupMunkakor;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGyermekJolsz;
    }
}
