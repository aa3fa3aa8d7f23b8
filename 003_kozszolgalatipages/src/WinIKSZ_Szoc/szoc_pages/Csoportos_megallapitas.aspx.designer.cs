namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Csoportos_megallapitas
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::System.Web.UI.WebControls.Panel PanelFelt;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegallapitTol;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegallapitIg;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFDatum;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFNEMDatum;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyPartner;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateSzuletetttol;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateSzuletettig;
        protected global::System.Web.UI.WebControls.Label LabelHHH;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListHHvHHH;
        protected global::System.Web.UI.UpdatePanel UpdatePanelOvodaztatasi;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOvodaztatasi;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateOvodaztatasi;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource DSMaster;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::System.Web.UI.WebControls.Label LBTalalatok;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.Panel PanelUjAdatok;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlFelvetelDatuma;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelvetelDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelvetelDatuma;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFolyositasDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFolyositasDatuma;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim2;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextOsszeg;
        protected global::System.Web.UI.WebControls.Label LabelRovidNev;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListPenznemID;
        protected global::System.Web.UI.UpdatePanel UpdatePanelEredetiugyiratszam;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxEredetiugyiratszam;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUgyiratszam;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUgyiratszam;
        protected global::System.Web.UI.UpdatePanel UpdatePanelFizMod;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxFizMod;
        protected global::System.Web.UI.WebControls.Label LabelFizmod;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListUtalasTipusID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUtalasTipus;
        protected global::System.Web.UI.WebControls.Label LabelUgyintezo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUgyintezo;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyintezo;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListUgyintezo;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUgyintezo;
        protected global::System.Web.UI.WebControls.ImageButton ButtonFelad;
        protected global::System.Web.UI.WebControls.Label OsszegFeladLabel;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected global::System.Web.UI.WebControls.Label LabelUzenet;
        protected global::System.Web.UI.WebControls.Literal LiteralHelp;
    }
}
