namespace kozszolgalati.pages.UserControls
{
    public partial class GOHome
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
    }
}
