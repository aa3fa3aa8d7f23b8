namespace kozszolgalati.pages.GyamHivatal
{
    public partial class CsaladbaFog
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
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej MyUgyAdatFej;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.TesokCheck MyTesokCheck;
        protected global::System.Web.UI.WebControls.Label LabelCsalFogadoID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsCsalFogadoID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCsalFogado1IDBrowse;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVCsalFogadoID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divgdf6g876dfg;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSFSzul;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSFAllamp;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSFAnyus;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSFLakh;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSFThely;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsCsalFogado2ID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCsalFogado2IDBrowse;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSF2Szul;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSF2Allamp;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSF2Anyus;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSF2LHely;
        protected global::System.Web.UI.WebControls.TextBox TextBoxCSF2THely;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::System.Web.UI.WebControls.Panel Adatok1Panel;
        protected global::BelneDex.TextBoxDB TextBoxDBGyamTisz_;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender3;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator11;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxVagyonRend_;
        protected global::kozszolgalati.pages.GyamHivatal.Common.MegszAdatai MyMegszAdatai;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFeljegyzesek;
        protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
        protected global::kozszolgalati.pages.UserControls.Popup PopupCsaladbaFogado1;
        protected global::kozszolgalati.pages.UserControls.Popup PopupCsaladbaFogado2;
        protected global::AjaxControlToolkit.TabPanel TabPanelElovezetes;
        protected global::System.Web.UI.WebControls.Panel PanelElovezetes;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlElovezetes;
        protected global::System.Web.UI.WebControls.SqlDataSource DSElovezetes;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ElovezetesControl MyElovezetesControl;
        protected global::AjaxControlToolkit.TabPanel TabPanelFelulvizsgalat;
        protected global::kozszolgalati.pages.GyamHivatal.Common.FelulvControls MyFelulvControls;
    }
}
