namespace kozszolgalati.pages.GyamHivatal
{
    public partial class IgazolatlanOrakJelzesei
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
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.Label LabelDatum;
        protected global::BelneDex.TextBoxDB TextBoxDBDatum;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderDatum;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator6;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValDatum;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected global::System.Web.UI.WebControls.Label LabelJelzes;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListJelzes;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValJelzes;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsIskID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlIskIDBrowse;
        protected global::System.Web.UI.WebControls.TextBox TextBoxIskCime;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTanuloStatusz;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlTanuloStatuszBrowse;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListIntezkIgenyel;
    }
}
