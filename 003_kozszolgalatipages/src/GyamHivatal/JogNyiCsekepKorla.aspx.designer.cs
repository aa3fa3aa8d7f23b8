namespace kozszolgalati.pages.GyamHivatal
{
    public partial class JogNyiCsekepKorla
    {
        protected global::System.Web.UI.WebControls.Label PageCaption;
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
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateDatum;
        protected global::System.Web.UI.WebControls.Label LabelUgyintID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValDropDownListUgyintID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEDownListUgyintID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListUgyintID;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviseloAdatai;
        protected global::AjaxControlToolkit.TabPanel TabPanelGondnJavasolt;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlGondnJavasolt;
        protected global::System.Web.UI.WebControls.SqlDataSource dsGondnJavasolt;
        protected global::System.Web.UI.WebControls.Panel PanelGondnJavasolt;
        protected global::BelneDex.TextBoxDB TextBoxDBGondJavGondnokID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyGondJavGondnokID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextGondJavUgyfelNev;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextGondJavSzulIdo;
    }
}
