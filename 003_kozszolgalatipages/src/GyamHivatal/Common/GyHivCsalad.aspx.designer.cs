namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class GyHivCsalad
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewCsalad;
        protected global::System.Web.UI.WebControls.SqlDataSource dsCsalad;
        protected global::System.Web.UI.WebControls.Panel PanelCsalad;
        protected global::AjaxControlToolkit.TabContainer TabContainerMaster;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelCsaladAdatok;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl masterChkLathat;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlKorlatozottMaster;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKorlatozottMaster;
        protected global::System.Web.UI.WebControls.Label LabelTagIDMaster;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUgyfelIDMaster;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelIDMaster;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelIDMaster;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUgyfel;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownRokoniAgIDMaster;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTagsagKezdeteMaster;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTagsagVegeMaster;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMaster;
        protected global::kozszolgalati.pages.UserControls.Popup PopupRokoniAgM;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyfel;
        protected global::System.Web.UI.WebControls.Label LabelCommentDetail;
        protected global::System.Web.UI.WebControls.GridView GridViewTag;
        protected global::System.Web.UI.WebControls.SqlDataSource dsTag;
        protected global::System.Web.UI.WebControls.Panel PanelTag;
        protected global::AjaxControlToolkit.TabContainer TabContainerDetail;
        protected global::AjaxControlToolkit.TabPanel TabPanelJogcim;
        protected global::System.Web.UI.WebControls.Panel PanelAdatokTag;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl detChkLathat;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlKorlatozottDetail;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKorlatozottDetail;
        protected global::System.Web.UI.WebControls.Label LabelTagID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUgyfelID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUgyfelID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownRokoniAgID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTagsagKezdete;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateTagsagVege;
        protected global::System.Web.UI.WebControls.Label LabelKepzelt;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxCsaladdalEgyuttEl;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleSzulokKapcsolata;
        protected global::BelneDex.TextBoxDB TextBoxDBCsaladID;
        protected global::System.Web.UI.WebControls.Panel NeTorlodjonKiControlok;
        protected global::BelneDex.TextBoxDB TextBoxDBMasterkey;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlDetailError;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyfelID;
        protected global::kozszolgalati.pages.UserControls.Popup PopupRokoniAg;
    }
}
