// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>The page's ScriptManager, under the name that the pages use.</summary>
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
