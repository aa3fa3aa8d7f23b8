namespace kozszolgalati.pages.CSGYJ.Munka
{
    public partial class SzemelyCSGYJ
    {
        protected global::System.Web.UI.WebControls.Panel pnlSzemelyiAdatok;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonAnya;
        protected global::kozszolgalati.pages.UserControls.Popup PopupAnya;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonApa;
        protected global::kozszolgalati.pages.UserControls.Popup PopupApa;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownCselekvokepesID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownGyamTipus;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGyam;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGyam;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKepviseloGyamRokonsagiFok3;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGyamVagyonkezeloID;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGyamVagyonkezelo;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownGondnokTipus;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGondnokID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGondnokVagyonkezelo;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGondnok;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGondnokVagyonkezelo;
        protected global::System.Web.UI.WebControls.Panel pnlMunkahelyiAdatok;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMasterPluszField;
        protected global::System.Web.UI.WebControls.Panel PanelHHH;
        protected global::BelneDex.DropDownListDB DropDownListDBHH_v_HHH;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHHHKezdete;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHHHVege;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBVegeCalc;
        protected global::BelneDex.DropDownListDB DropDownListDBHHHOka1;
        protected global::System.Web.UI.WebControls.Label labelHHHOka2;
        protected global::BelneDex.DropDownListDB DropDownListDBHHHOka2;
        protected global::System.Web.UI.WebControls.Label labelHHHOka3;
        protected global::BelneDex.DropDownListDB DropDownListDBHHHOka3;
        protected global::BelneDex.DropDownListDB DropDownListDBIskola;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonIntezmeny;
        protected global::kozszolgalati.pages.UserControls.Popup PopupIntezmeny;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateJogeros;
        protected global::System.Web.UI.WebControls.ImageButton IMGbtnHHHTobbiGyerek;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlHHH;
        protected global::System.Web.UI.WebControls.SqlDataSource dsHHH;
        protected global::System.Web.UI.WebControls.GridView GridViewCsalad;
    }
}
