using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BelneDex
{
    /// <summary>
    /// Three-valued check value; Indeterminate covers the state that is neither checked nor
    /// unchecked.
    /// </summary>
    public enum CheckState { Unchecked, Checked, Indeterminate,
        // Further names the pages use for the same three states: the ticked box (True, ActiveChecked,
        // KO_1), the cleared one (Empty, ActiveUnchecked) and the grey third state that sets no
        // condition (Gray, Null).
        True = Checked, ActiveChecked = Checked, KO_1 = Checked,
        Empty = Unchecked, ActiveUnchecked = Unchecked,
        Gray = Indeterminate, Null = Indeterminate };
}
