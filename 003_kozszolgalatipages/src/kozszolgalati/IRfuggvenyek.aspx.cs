using System.Web.UI;

namespace kozszolgalati
{
    public partial class IRfuggvenyek : System.Web.UI.Page
    {
    }
}
