namespace kozszolgalati.pages.GyamHivatal
{
    public partial class Jegyzokonyvek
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
        protected global::System.Web.UI.WebControls.Label LabelSzervID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RVSzervID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListSzervID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlSzervIDBrowse;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextNev;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextSzama;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKelte;
    }
}
