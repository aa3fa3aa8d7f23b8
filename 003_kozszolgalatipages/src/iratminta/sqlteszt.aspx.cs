using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using kozszolgalati.pages.Common;
using Fuggvenyek;
using kozszolgalati.pages.GyamHivatal.Common;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.DDF;
using System.Data.SqlClient;

namespace kozszolgalati.pages.iratminta
{
    public partial class sqlteszt : System.Web.UI.Page
    {
    }
}
