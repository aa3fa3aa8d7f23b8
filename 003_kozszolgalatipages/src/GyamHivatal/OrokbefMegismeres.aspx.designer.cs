namespace kozszolgalati.pages.GyamHivatal
{
    public partial class OrokbefMegismeres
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
        protected global::System.Web.UI.HtmlControls.HtmlImage ImgDown;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemIrany1;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemIrany2;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemIrany3;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej MyUgyAdatFej;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviseloAdatai;
        protected global::System.Web.UI.WebControls.Panel Adatok1Panel;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxEredmenyA_;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFeljegyzesek;
        protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
        protected global::AjaxControlToolkit.TabPanel TabPanelElovezetes;
        protected global::System.Web.UI.WebControls.Panel PanelElovezetes;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlElovezetes;
        protected global::System.Web.UI.WebControls.SqlDataSource DSElovezetes;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ElovezetesControl MyElovezetesControl;
    }
}
