namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{

    public partial class Tranzakciok
    {
        protected global::System.Web.UI.WebControls.Label LabelUtalasEv;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorUtalasEv;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderUtalasEv;
        protected global::System.Web.UI.WebControls.TextBox TextBoxUtalasEv;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListHonap;
        protected global::System.Web.UI.WebControls.Label LabelCimzettNevKeres;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCimzettNevKeres;
        protected global::System.Web.UI.WebControls.Label LabelUgyfelNevkeres;
        protected global::System.Web.UI.WebControls.TextBox TextBoxUgyfelNevkeres;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewTranzakciok;
        protected global::System.Web.UI.WebControls.SqlDataSource dsTranzakcio;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelTranzakciok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturnMaster;
        protected global::System.Web.UI.WebControls.Label LabelCaptionTranzakcioAdatai;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleTranzakcioID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleRogzitesDatuma;
        protected global::System.Web.UI.WebControls.Label LabelRogzitoID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListRogzitoID;
        protected global::System.Web.UI.WebControls.SqlDataSource DSRogzitoID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUtalas_Tipus;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlDetail;
        protected global::System.Web.UI.WebControls.GridView GridViewTetel;
        protected global::System.Web.UI.WebControls.SqlDataSource dsTetel;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::AjaxControlToolkit.TabContainer TabContainerDetail;
        protected global::AjaxControlToolkit.TabPanel TabPanelTetelek;
        protected global::System.Web.UI.WebControls.Panel PanelAdatokTag;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleCimzettNev;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelvUgyiratSzam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEsedekesDatum;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEllForma;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUgyfelNev;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleJogcim;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleCimzettSzamlaszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUtalasCim;
        protected global::BelneDex.TextBoxDB TextBoxDBTranzakcioID;
    }
}
