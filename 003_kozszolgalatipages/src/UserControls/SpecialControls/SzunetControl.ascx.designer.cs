using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class SzunetControl
    {
        protected global::System.Web.UI.UpdatePanel UPFelfuggOka;
        protected global::System.Web.UI.WebControls.Panel TempControlokSzunet;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Label LabelCaptionFelfuggesztes;
        protected InputDate InputDateKezdete;
        protected global::System.Web.UI.WebControls.Label LabelHatTipusKezdete;
        protected global::BelneDex.DropDownListDB DropDownListHatTipusKezdete;
        protected global::System.Web.UI.WebControls.Label LabelHatarozatSzamKezdete;
        protected global::BelneDex.TextBoxDB TextBoxDBHatarozatSzamKezdete;
        protected InputDate InputDateHatarozatKelteKezdete;
        protected InputDate InputDateHatarozatJogerosKezdete;
        protected global::System.Web.UI.WebControls.Label LabelSzunetOkaID2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RVSzunetOkaID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VESzunetOkaID;
        protected global::BelneDex.DropDownListDB DropDownListDBSzunetOkaID;
        protected BrowseButton BrowseButtonSzunetOkaID;
        protected InputText InputTextSzunetOka;
        protected global::System.Web.UI.WebControls.Label LabelElrendelesTip;
        protected global::BelneDex.DropDownListDB DropDownListDBElrendelesTip;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlElrendelesTip;
        protected global::System.Web.UI.WebControls.Panel PanelElrendelesTip;
        protected global::System.Web.UI.WebControls.Label LabelTovabbHatTipus;
        protected global::BelneDex.DropDownListDB DropDownListDBTovabbHatTipus;
        protected global::System.Web.UI.WebControls.Label LabelTovabbHatSzam;
        protected global::BelneDex.TextBoxDB TextBoxDBTovabbHatSzam;
        protected InputDate InputDateTovabbDatum;
        protected InputDate InputDateTovabbJogero;
        protected global::System.Web.UI.WebControls.Label LabelVege;
        protected InputDate InputDateVege;
        protected global::System.Web.UI.WebControls.Label LabelHatTipusVege;
        protected global::BelneDex.DropDownListDB DropDownListHatTipusVege;
        protected global::System.Web.UI.WebControls.Label LabelHatarozatSzamVege;
        protected global::BelneDex.TextBoxDB TextBoxDBHatarozatSzamVege;
        protected InputDate InputDateHatarozatKelteVege;
        protected InputDate InputDateHatarozatJogerosVege;
        protected global::System.Web.UI.WebControls.Label LabelKezdeteCopy;
        protected global::BelneDex.TextBoxDB TextBoxDBKezdeteCopy;
        protected global::System.Web.UI.WebControls.Label LabelVegeCopy;
        protected global::BelneDex.TextBoxDB TextBoxDBVegeCopy;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxSubReady;
        protected global::System.Web.UI.WebControls.Label LabelSzunetVisszaOsszeg;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected global::BelneDex.TextBoxDB TextBoxDBSzunetVisszaOsszeg;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlVisszaOsszeg;
        protected global::System.Web.UI.WebControls.Label LabelVisszaHatTipus;
        protected global::BelneDex.DropDownListDB DropDownListDBVisszaHatTipus;
        protected global::System.Web.UI.WebControls.Label LabelVisszaHatSzam;
        protected global::BelneDex.TextBoxDB TextBoxDBVisszaHatSzam;
        protected InputDate InputDateVisszaDatum;
        protected InputDate InputDateVisszaJogero;
        protected InputText InputTextElbirAzon;
        protected global::BelneDex.TextBoxDB TextBoxDBSzunetID;
        protected global::BelneDex.TextBoxDB TextBoxDBFelvetelID;
        protected global::BelneDex.TextBoxDB TextBoxDBSzunetKezdete;
        protected Popup PopupSzunetOkaID;
    }
}
