namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class UgyfelAlapControl
    {
        protected global::System.Web.UI.WebControls.Panel DataPanel;
        protected global::System.Web.UI.WebControls.Button ButtonTeszt;
        protected global::System.Web.UI.WebControls.Literal LitCaption;
        protected global::System.Web.UI.WebControls.Label LabelUgyfelID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfel1ID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValUgyfelID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEUgyfelID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUgyfelIDBrowse;
        protected global::System.Web.UI.WebControls.Panel div_szemelyi;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivElozoNev;
        protected global::System.Web.UI.WebControls.TextBox TextBoxElozoNev;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGyermekHelye;
        protected global::System.Web.UI.WebControls.Label LabelGyermekHelye;
        protected global::BelneDex.DropDownListDB DropDownListDBGyermekHelye;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivSzuletesiNev;
        protected global::System.Web.UI.WebControls.TextBox TextBoxSzulNev;
        protected global::System.Web.UI.WebControls.TextBox TextBoxszulHelyIdo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivNeme;
        protected global::System.Web.UI.WebControls.TextBox TextBoxNeme;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivAllamp;
        protected global::System.Web.UI.WebControls.Label LabelAllamp;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAllamP;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivAnyus;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyus;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivAnyusAllamp;
        protected global::System.Web.UI.WebControls.Label LabelAnyusAllamp;
        protected global::System.Web.UI.WebControls.TextBox TextBoxAnyusAllamp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivLakh;
        protected global::System.Web.UI.WebControls.TextBox TextBoxLakh;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivTarth;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTarth;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivTel;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTel;
        protected global::System.Web.UI.WebControls.Panel DivNagykValas;
        protected global::System.Web.UI.WebControls.TextBox TextBoxNagyKValas;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender9;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator8;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBNagykoruvaValasCalc;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MSGNagykoruvaValasCalc;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyfel;
    }
}
