using System.Configuration.Provider;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Fuggvenyek
{
    //---------------[[ Adatbázis funkciók - alap part ]]---------------//
    #region DBFuncs


    #endregion


    //---------------[[ Session-hoz kötött funkciók - alap part ]]---------------//
    #region SessionFuncs

    #endregion


    //---------------[[ Config funkciók - alap part ]]---------------//
    #region ConfigFuncs

    #endregion
}
