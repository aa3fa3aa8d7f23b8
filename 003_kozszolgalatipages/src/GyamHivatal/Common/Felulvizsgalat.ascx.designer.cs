namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class FelulvControls
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlFelulvizsgalat;
        protected global::System.Web.UI.WebControls.SqlDataSource dsFelulvizsgalat;
        protected global::System.Web.UI.WebControls.Panel PanelTempControlFelulvizsgalat;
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
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvHatSzam_;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvKelte_;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvJogero_;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFelulvBirDontesTart;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvBirDontesTart_;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvHatSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelulvJogero;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvBirDontesTart;
        protected global::System.Web.UI.WebControls.Label LabelFelulvEredmeny2;
        protected global::BelneDex.DropDownListDB DropDownListDBFelulvEredmeny2;
        protected global::BelneDex.TextBoxDB TextBoxDBTEredmeny2;
        protected global::System.Web.UI.WebControls.Panel Div_Felulvhattipus;
        protected global::System.Web.UI.WebControls.Label LabelFelulvHatTipus;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFelulvHatTipus;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelulvEredmeny;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine5;
        protected global::System.Web.UI.WebControls.Panel DivFelulvIdeighatDontes;
        protected global::System.Web.UI.WebControls.Label LabelFelulvIdeighatDontes;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListFelulvIdeighatDontes;
        protected global::BelneDex.TextBoxDB TextBoxDBFelulvHatTipus;
        protected global::BelneDex.TextBoxDB TextBoxDBFelulvIdeighatDontes;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivIdeiglHatFenntart;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFIdeiglHatFenntKezdete;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFIdeiglHatFenntVege;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFIdeiglHatFenntOka;
        protected global::System.Web.UI.WebControls.Panel DivFelulvIskolaztatasiSzun;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.WebControls.Label LabelFIskolaztSzunetEredmenyStat;
        protected global::BelneDex.DropDownListDB DropDownListDBFIskolaztSzunetEredmenyStat;
        protected global::BelneDex.TextBoxDB TextBoxDBFIskolaztSzunetEredmenyStat;
        protected global::BelneDex.TextBoxDB TextBoxDBFIdeiglHatFenntKezdete;
        protected global::BelneDex.TextBoxDB TextBoxDBFIdeiglHatFenntVege;
        protected global::BelneDex.TextBoxDB TextBoxDBFIdeiglHatFenntOka;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGyamHiv;
        protected global::kozszolgalati.pages.UserControls.Popup PopupBirosag;
        protected global::System.Web.UI.WebControls.Panel PanelKovFelulv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NagySemmmmmmmmmmmmmmmmmmmmmi;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKovFelulVizs_;
    }
}
