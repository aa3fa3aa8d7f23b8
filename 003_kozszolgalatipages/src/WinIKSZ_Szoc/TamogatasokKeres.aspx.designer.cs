namespace kozszolgalati.pages.WinIKSZ_Szoc
{
    public partial class TamogatasokKeres
    {
        protected global::System.Web.UI.WebControls.Panel PanelTamogatasok;
        protected global::System.Web.UI.WebControls.Label LabelAllapotFeltetel;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListAllapotFeltetel;
        protected global::System.Web.UI.WebControls.Label LabelIntezkedesFeltetel;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListIntezkedesFeltetel;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyread;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktivak;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUgyfelID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonKepviselo;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyfel;
        protected global::kozszolgalati.pages.UserControls.Popup PopupKepviselo;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.PenzugyShortDatas PenzugyShortDatasControl;
    }
}
