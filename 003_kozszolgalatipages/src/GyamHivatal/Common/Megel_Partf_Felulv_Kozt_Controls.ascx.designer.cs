namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class MegelPartfFelulvControls
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlFelulvizsgalatMP;
        protected global::System.Web.UI.WebControls.SqlDataSource dsFelulvizsgalatMP;
        protected global::System.Web.UI.WebControls.Panel PanelTempControlFelulvizsgalatMP;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFelulvMPPartfogoID;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsFelulvMPPartfogoID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonFelulvMPPartfogoID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFelulvMPPartfogoAdatok;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPPartfogoCim;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPPartfogoID;
        protected global::System.Web.UI.WebControls.Label LabelFVegzoSzerv;
        protected global::BelneDex.DropDownListDB DropDownListFVegzoSzerv;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVFVegzoSzerv;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEVegzoSzerv;
        protected global::System.Web.UI.UpdatePanel UpdatePanelGyamHiv;
        protected global::System.Web.UI.WebControls.Label LabelGyamHiv;
        protected global::BelneDex.DropDownListDB DropDownListDBGyamHiv;
        protected global::System.Web.UI.WebControls.SqlDataSource dsGyamHiv;
        protected global::System.Web.UI.WebControls.SqlDataSource dsBirHiv;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonGyamHivBrowse;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonBiroDontBrowse;
        protected global::BelneDex.TextBoxDB TextBoxDBGyamHiv;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPSzama_;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvMPKelte_;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvMPJogero_;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFelulvBirDontesTart;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPBirDontesTart_;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPSzama;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvMPKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvMPJogero;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFVMPUgyfelNev;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPBirDontesTart;
        protected global::System.Web.UI.WebControls.Label LabelFelulvMPEredmeny;
        protected global::BelneDex.DropDownListDB DropDownListDBFelulvEredmeny;
        protected global::BelneDex.TextBoxDB TextBoxDBTEredmeny2;
        protected global::System.Web.UI.WebControls.Panel Div_Felulvhattipus;
        protected global::System.Web.UI.WebControls.Label LabelFelulvHatTipus;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFelulvHatTipus;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvMPEredmeny;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine5;
        protected global::System.Web.UI.WebControls.Panel DivFelulvIdeighatDontes;
        protected global::System.Web.UI.WebControls.Label LabelFelulvIdeighatDontes;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFelulvIdeighatDontes;
        protected global::BelneDex.TextBoxDB TextBoxDBFelulvHatTipus;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGyamHiv;
        protected global::kozszolgalati.pages.UserControls.Popup PopupBirosag;
        protected global::kozszolgalati.pages.UserControls.Popup PopupMegPartFo;
        protected global::System.Web.UI.WebControls.Panel PanelKovFelulvMP;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NagySemmmmmmmmmmmmmmmmmmmmmi;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMPKovFelulv_;
    }
}
