using System.Collections.Generic;
using System.Linq;

namespace Fuggvenyek
{
    // The members of Control_Functions that work on BelneDex.GraphicalCheckBox (002): kept in their own
    // file, so that the rest of the class builds without that control.
    public partial class Control_Functions
    {
        /// <summary>Új jelölőnégyzet: az azonosítója "GraphicalCheckBox" + prefix + id, a felirata text.</summary>
        public static BelneDex.GraphicalCheckBox newGraphicalCheckBox(string id, string text, string prefix)
        {
            return new BelneDex.GraphicalCheckBox { ID = "GraphicalCheckBox" + prefix + id, Text = text };
        }

        /// <summary>A bejelölt négyzetek kulcsai (PK) SQL IN halmazként, pl. "(3,7)"; ha egy sincs: "(empty)".</summary>
        public static string getValuesSqlSet(List<BelneDex.GraphicalCheckBox> list, string empty)
        {
            return StringFunctions.SqlStringAndWhereFunctions.buildSqlSet(list.Where(gcb => gcb.Checked).Select(gcb => gcb.PK), empty);
        }
    }
}
