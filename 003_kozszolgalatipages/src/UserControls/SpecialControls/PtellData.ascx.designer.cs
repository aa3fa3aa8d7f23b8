namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtellData
    {
        protected global::System.Web.UI.WebControls.Label LabelCaptionPtell;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPtellHelp;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ImageButton btnPTELLHiba;
        protected global::System.Web.UI.WebControls.Panel PanelPtellHiba;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonBezar;
        protected global::System.Web.UI.WebControls.Label lblPtellHibaMegjelenit;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxPTellmentes;
        protected global::AjaxControlToolkit.ToggleButtonExtender ToggleButtonExtenderPTelmentes;
        protected global::System.Web.UI.WebControls.Panel PanelAnotherEvents;
        protected global::System.Web.UI.WebControls.Label LabelInterface;
        protected global::System.Web.UI.WebControls.Label LabelInterfaceTitle;
        protected global::BelneDex.DropDownListDB DropDownListDBWithInterface;
        protected global::BelneDex.DropDownListDB DropDownListDBWithoutInterface;
        protected global::System.Web.UI.WebControls.Panel PanelTovabblepes;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label LabelTipus;
        protected global::BelneDex.DropDownListDB DropDownListDBTovabblepesID;
        protected global::System.Web.UI.WebControls.Panel PanelLezaras;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxZarasFeloldasa;
        protected global::AjaxControlToolkit.ToggleButtonExtender ToggleButtonExtenderZarasFelold;
        protected global::System.Web.UI.WebControls.Panel PanelNyilatkozat2;
        protected global::System.Web.UI.WebControls.Label LabelNyilatkozat2;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlNyilatkozat2;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxNyilatkozat2;
        protected global::System.Web.UI.WebControls.Panel PanelNyilatkozat;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine5;
        protected global::System.Web.UI.WebControls.Label LabelNyilatkozat;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxNyilatkozat;
        protected global::System.Web.UI.WebControls.Literal LiteralNyilatkozat;
        protected global::BelneDex.TextBoxDB TextBoxDBSelectedID;
    }
}
