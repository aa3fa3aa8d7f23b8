/*
 * Declares an empty nested SessionFunctions class inside the KSZH_Future master page.
 */
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web;

namespace kozszolgalati.pages
{
    public partial class KSZH_Future : System.Web.UI.MasterPage
    {
        public class SessionFunctions
        {
        }
    }
}
