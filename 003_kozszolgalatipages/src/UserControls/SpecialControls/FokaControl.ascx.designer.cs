using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FokaControl
    {
        protected BreakLine BR1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow FokaTR;
        protected global::System.Web.UI.WebControls.Label LabelFoka;
        protected global::BelneDex.GraphicalCheckBox CheckDebug;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivPassziv;
        protected global::System.Web.UI.WebControls.Label LabelPassziv;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPassziv;
        protected BrowseButton BrowseButtonPassziv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivTam;
        protected global::BelneDex.GraphicalCheckBox CheckFokaPost;
        protected global::System.Web.UI.WebControls.DropDownList ListDontesTip;
        protected global::BelneDex.GraphicalCheckBox CBKerHatBizt;
        protected global::BelneDex.GraphicalCheckBox CBNemIlletekes;
        protected global::BelneDex.GraphicalCheckBox CheckFokaDel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFokaAllapot1;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton FokaAllapotLeker;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFokaAllapot3;
        protected global::BelneDex.GraphicalCheckBox CheckUgyfelPosted;
        protected global::BelneDex.GraphicalCheckBox CheckKerelemPosted;
        protected global::BelneDex.GraphicalCheckBox CheckTamogatasPosted;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFokaAllapot2;
        protected global::BelneDex.GraphicalCheckBox CheckSzunetPosted;
        protected global::BelneDex.GraphicalCheckBox CheckFVPosted;
        protected global::BelneDex.GraphicalCheckBox CheckMegszuntPosted;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFokaAllapot4;
        protected global::System.Web.UI.WebControls.TextBox TBCurrent;
        protected global::System.Web.UI.WebControls.TextBox TBLastSuccessMethod;
        protected global::System.Web.UI.WebControls.TextBox TBLastSuccessTime;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFokaAdatok;
        protected InputTextSimple FOKADTKerelemIKTSZ;
        protected InputTextSimple FOKADTFelvetelHSZ;
        protected InputTextSimple FOKADTSzunetHSZ;
        protected global::System.Web.UI.WebControls.Label FokaHiba;
        protected Popup PopupPassziv;
    }
}
