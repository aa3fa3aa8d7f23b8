namespace kozszolgalati.pages.GyamHivatal
{
    public partial class UtoGGondozas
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
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected global::BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej MyUgyAdatFej;
        protected global::BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected global::kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl MyUgyfelAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.TesokCheck MyTesokCheck;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUgyfelTip;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMukodteto;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleMukodteto2;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine5;
        protected global::kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok MyAnyaAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.ApaAdatok MyApaAdatok;
        protected global::kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok MyHatarozatAdatai;
        protected global::System.Web.UI.WebControls.Panel Adatok1Panel;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogcim_;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKezdete_;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVege_;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBCalcIdoszak;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MSGIdoszak;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHosszabbitas_;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxIsmeteltElrend_;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMegszTipusa;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMegszOka1;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMegszOka2;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::kozszolgalati.pages.GyamHivatal.Common.MegszAdatai MyMegszAdatai;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::System.Web.UI.WebControls.TextBox TextBoxFeljegyzesek;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_Fel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_Fel2;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
    }
}
