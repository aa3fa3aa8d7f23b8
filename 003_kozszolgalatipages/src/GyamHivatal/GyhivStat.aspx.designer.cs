namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyhivStat
    {
        protected global::kozszolgalati.pages.UserControls.ChangeDatabase Adatbazisok;

        protected global::System.Web.UI.WebControls.CheckBox CheckBoxTorolAll;

        protected global::System.Web.UI.WebControls.CheckBoxList CBLTablak;

        protected global::System.Web.UI.WebControls.CheckBox CheckBoxAll;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonStat;

        protected global::System.Web.UI.UpdatePanel UpdatePanelXLS;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonXls;

        protected global::System.Web.UI.WebControls.Literal DownlUrl;
    }
}
