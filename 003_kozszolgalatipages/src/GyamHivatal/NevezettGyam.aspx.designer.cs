namespace kozszolgalati.pages.GyamHivatal
{
    public partial class NevezettGyam
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.Label LabelDatum;
        protected global::BelneDex.TextBoxDB TextBoxDBDatum;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MSGCsaladElottDatum;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsCsaladValaszt;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlCsaladValasztBrowse;
        protected global::BelneDex.TextBoxDB TextBoxDBCsaladID;
        protected global::System.Web.UI.WebControls.Label LabelGyermekID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListGyermekID;
        protected global::BelneDex.TextBoxDB TextBoxDBGyermekID;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyermekSzulH;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyermekAllamP;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyermekLakh;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyermekTartH;
        protected global::kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok MyAnyaAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ApaAdatok MyApaAdatok;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlUgyfelIDBrowse;
        protected global::System.Web.UI.WebControls.TextBox TextBoxszulHelyIdo;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyus;
        protected global::System.Web.UI.WebControls.TextBox TextBoxLakh;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTarth;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsGyamsKizartID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyamsKizartIDBrowse;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyamsKizartSzulH;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyamsKizartAnyus;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyamsKizartLHely;
        protected global::System.Web.UI.WebControls.TextBox TextBoxGyamsKizartTHely;
        protected global::System.Web.UI.WebControls.Label LabelUgyintID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListUgyintID;
    }
}
