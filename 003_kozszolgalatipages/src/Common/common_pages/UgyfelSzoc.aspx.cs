using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Common.common_pages
{
    /// <summary>
    /// The social module's client page, which the benefit pages, ListakJaras and Levonasok open as a picker
    /// (PARS_TIPUSID, MODAL). UgyfelAll does the work: its grid, filters, client types, address tab and the
    /// picker's choice. The page adds no fields of its own; the guardianship page (UgyfelGyam) adds its
    /// guardianship tabs and tables, which the social module does not keep.
    /// </summary>
    public class UgyfelSzoc : System.Web.UI.Page
    {
        private UgyfelAll MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (UgyfelAll)Page.Master;
            MyMasterPage.init();
            MyMasterPage.setDataPanels(new Panel[] { }, new Panel[] { });
        }
    }
}
