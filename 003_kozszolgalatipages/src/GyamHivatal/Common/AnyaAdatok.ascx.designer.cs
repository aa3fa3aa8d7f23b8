namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class AnyaAdatok
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanelAnya;
        protected global::System.Web.UI.WebControls.Panel divAnyaAdatok;
        protected global::System.Web.UI.WebControls.Button ButtonTeszt;
        protected global::System.Web.UI.WebControls.Label LabelAnyaCaption;
        protected global::System.Web.UI.WebControls.Panel div1;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowsButtonCsaladiOssz;
        protected global::System.Web.UI.WebControls.Label XX;
        protected global::BelneDex.TextBoxDB TextBoxDBCsaladiOssz;
        protected global::System.Web.UI.WebControls.Label LBLAnyaNevCaption;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaNev;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVAnyaNev;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCFAnyaNev;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton BAnyaSzerk;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BMehmagzat;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_AnyaSzulNev;
        protected global::System.Web.UI.WebControls.Label LAnyaSzulNev;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaSzulNev;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaSzulHelyIdo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_allamp;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaAllamp;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaAnyjaNev;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaLakohely;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyaTartHely;
        protected HatranyosHelyzetAdatai MyHatranyosHelyzetAdatai;
        protected global::kozszolgalati.pages.UserControls.Popup PopupFamily;
    }
}
