namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyHivAllampValt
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
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej MyUgyAdatFej;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviseloAdatai;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo2ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo2Titulus;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviselo2Adatai;
        protected global::kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok MyAnyaAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ApaAdatok MyApaAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::System.Web.UI.WebControls.Label LabelAllampolgarsagID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsAllampolgarsagID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValAllampolgarsag;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEAllampolgarsag;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonAllampolgarsag;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFeljegyzesek;
        protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
        protected global::kozszolgalati.pages.UserControls.Popup PopupAllampolgarsag;
    }
}
