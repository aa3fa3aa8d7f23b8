namespace kozszolgalati.pages.UserControls
{
    public partial class SzukitoControl
    {
        /// <summary>
        /// Query-string parameter of a modal page opened on one record that is to be edited at once
        /// (callers narrow the list to that record first). Pages opened with it skip the grid colouring.
        /// </summary>
        public static readonly string PARAMS_EDITIMMEDIATELY = "PARAMS_EDITIMMEDIATELY";

        /// <summary>
        /// The parameter to append to a page url that already holds a query string (MODAL=1),
        /// e.g. "&amp;PARAMS_EDITIMMEDIATELY=42".
        /// </summary>
        public static string addEditImmediatelyParam(string id)
        {
            return "&" + PARAMS_EDITIMMEDIATELY + "=" + id;
        }
    }
}
