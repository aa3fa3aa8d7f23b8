/*
 * Declares a CheckBox web control with a toolbox tag and no members of its own.
 */
using System.Security;
using System.Runtime.CompilerServices;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BelneDex
{
    [ToolboxData("<{0}:CheckBoxDB runat=server></{0}:CheckBoxDB>")]
    public class CheckBoxDB:CheckBox
    {
	}
}
