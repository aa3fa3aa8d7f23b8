namespace kozszolgalati.pages.GyamHivatal
{

public partial class HazKotEng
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
    protected global::kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok MyAnyaAdatok;
    protected global::kozszolgalati.pages.GyamHivatal.Common.ApaAdatok MyApaAdatok;
    protected global::BelneDex.TextBoxDB TextBoxDBUgyfel2ID;
    protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok2;
    protected global::kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok MyAnyaAdatok2;
    protected global::kozszolgalati.pages.GyamHivatal.Common.ApaAdatok MyApaAdatok2;
    protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
    protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
    protected global::System.Web.UI.WebControls.Panel Adatok1Panel;
    protected global::System.Web.UI.WebControls.Label LabelAnyaKonyvVezetoID;
    protected global::BelneDex.TextBoxInPairs TextBoxInPairsAnyaKonyvVezetoID_;
    protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonAnyaKonyvVezetoIDBrowse;
    protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
    protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxSzemelyesMeghallgatas_;
    protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKornyezetTanulmany_;
    protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxVarandos_;
    protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxGyvSzakell_;
    protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxVedVet;
    protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxHazassagMegtortent_;
    protected global::kozszolgalati.pages.UserControls.InputDate InputDateHazKotDatuma_;
    protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBOnjoguUpdate;
    protected global::System.Web.UI.WebControls.Label LabelOnjoguUpdate;
    protected global::kozszolgalati.pages.UserControls.Popup PopupAnyakonyvvezeto;
    protected global::System.Web.UI.WebControls.TextBox TextBoxFeljegyzesek;
    protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
    protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
    protected global::AjaxControlToolkit.TabPanel TabPanelElovezetes;
    protected global::System.Web.UI.WebControls.Panel PanelElovezetes;
    protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlElovezetes;
    protected global::System.Web.UI.WebControls.SqlDataSource DSElovezetes;
    protected global::kozszolgalati.pages.GyamHivatal.Common.ElovezetesControl MyElovezetesControl;
}

}
