namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class ElutasitasOkai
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
        protected global::kozszolgalati.pages.UserControls.InputText InputTextNEV;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllFormaID;
        protected global::System.Web.UI.WebControls.Label LabelPtellID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPtellID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonElutasitasOka;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxAktiv;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxours;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;
    }
}
