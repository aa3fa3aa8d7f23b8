namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages {
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;


    public partial class Beallitasok {

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleBerAzon;

        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownIsBerlemenyEllenorzes;

        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleChangePassScale;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton Post;
    }
}
