namespace kozszolgalati.pages.GyamHivatal
{
    public partial class TerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermeke
    {
        protected global::System.Web.UI.WebControls.Label PageCaption;
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView MasterGridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource qMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.HtmlControls.HtmlImage ImgDown;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej MyUgyAdatFej;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai MyKepviseloAdatai;
        protected global::System.Web.UI.WebControls.Label LabelLHTelepID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsLHTelepID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonLakoHelyBrowse;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVLHTelepID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected global::System.Web.UI.WebControls.Label LabelLHUtcaID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsLHUtcaID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonKozteruletBrowse;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVLHUtcaID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
        protected global::System.Web.UI.WebControls.Label LabelLHHazszam;
        protected global::BelneDex.TextBoxDB TextBoxDBLHHazszam;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVLHHazszam;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
        protected global::System.Web.UI.WebControls.Panel Adatok1Panel;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOrokbefogEng_;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxTitkosTerhesseg_;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFeljegyzesek;
        protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
        protected global::AjaxControlToolkit.TabPanel TabPanelElovezetes;
        protected global::System.Web.UI.WebControls.Panel PanelElovezetes;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlElovezetes;
        protected global::System.Web.UI.WebControls.SqlDataSource DSElovezetes;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ElovezetesControl MyElovezetesControl;
        protected global::kozszolgalati.pages.UserControls.Popup PopupLakHely;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUtca;
    }
}
