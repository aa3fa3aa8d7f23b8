namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakasok
    {
        // The folder of the uploaded files under the site root; it stands apart from the page so that
        // the file upload control and the template browser reach it while the page itself is left out.
        readonly static public string FILEDIR = "files";
    }
}
