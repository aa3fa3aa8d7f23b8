namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class ApolasiDij
    {
        protected global::System.Web.UI.WebControls.Panel PanelFeltetelek;
        protected global::System.Web.UI.WebControls.Label LabelEllforma1;
        protected global::System.Web.UI.WebControls.Label LabelEllforma2;
        protected global::System.Web.UI.WebControls.Label LabelTartozkod;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListChLB_Apolasi41par1;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListChLB_Apolasi43Apar1;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListChLB_MoTartJogcim;
        protected global::System.Web.UI.WebControls.Label LabelTeritesi;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender_Teritesi;
        protected global::System.Web.UI.WebControls.TextBox TextBoxKIFIZETESI_SZORZO;
        protected global::System.Web.UI.WebControls.Label LabelNyugdBizt;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender_NyugdBizt;
        protected global::System.Web.UI.WebControls.TextBox TextBoxNYBJ;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
    }
}
