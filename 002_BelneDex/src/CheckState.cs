using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BelneDex
{
    /// <summary>
    /// Three-valued check value; Indeterminate covers the state that is neither checked nor
    /// unchecked.
    /// </summary>
    public enum CheckState { Unchecked, Checked, Indeterminate };
}
