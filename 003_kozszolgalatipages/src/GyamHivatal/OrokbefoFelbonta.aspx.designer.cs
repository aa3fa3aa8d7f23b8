namespace kozszolgalati.pages.GyamHivatal
{
    public partial class OrokbefoFelbonta
    {
        protected global::System.Web.UI.WebControls.Label PageCaption;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatum;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextIratszam;
        protected global::System.Web.UI.WebControls.Label LabelUgyintID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValDropDownListUgyintID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEDownListUgyintID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListUgyintID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsDBOrokbefogadasID;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::BelneDex.TextBoxDB TextBoxDBOrokbefogado1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBOrokbefogado2ID;
        protected global::System.Web.UI.WebControls.Label LabelOrokbefogadasID;
        protected global::System.Web.UI.WebControls.TextBox TextBoxDBOrokbefogadasUgyiratszam;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonOrokbefogadasIDBrowse;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyOrokbefogadott;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyOrokbefogadoAnya;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyOrokbefogadoApa;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownKerelmezo;
        protected global::kozszolgalati.pages.UserControls.BreakLine m34857634;
        protected global::kozszolgalati.pages.GyamHivatal.Common.TesokCheck MyTesokCheck;
        protected global::kozszolgalati.pages.UserControls.Popup PopupOrokbeFogadas;
    }
}
