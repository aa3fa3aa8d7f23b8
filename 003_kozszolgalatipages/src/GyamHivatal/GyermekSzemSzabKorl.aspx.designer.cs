namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyermekSzemSzabKorl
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
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo2ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo2Titulus;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej MyUgyAdatFej;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviseloAdatai1;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviseloAdatai2;
        protected global::kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok MyAnyaAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ApaAdatok MyApaAdatok;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::System.Web.UI.WebControls.Panel Adatok1Panel;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleIntezkedes_;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimplePanaszBenyujto_;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyPanaszBenyujtoGyermekID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyPanaszBenyujtoGyamID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyPanaszBenyujtoKepviseloID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDatePanaszDatum_;
        protected global::kozszolgalati.pages.UserControls.BreakLine BLPanaszDatumUtan;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIntezkedesDetails_;
        protected global::BelneDex.TextBoxDB TextBoxDBPanaszBenyujtoGyermekID;
        protected global::BelneDex.TextBoxDB TextBoxDBPanaszBenyujtoGyamID;
        protected global::BelneDex.TextBoxDB TextBoxDBPanaszBenyujtoKepviseloID;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::kozszolgalati.pages.GyamHivatal.Common.MegszAdatai MyMegszAdatai;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine7;
        protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
    }
}
