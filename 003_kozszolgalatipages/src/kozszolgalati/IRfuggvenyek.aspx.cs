using System.Web.UI;
using Contentum.eUtility;
using Contentum.eRecord;

namespace kozszolgalati
{
    public partial class IRfuggvenyek : System.Web.UI.Page
    {
    }
}
