using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages
{
    /// <summary>
    /// Temporary tables of the pages: the rows of a child table kept in a DataTable until the parent record
    /// is saved, the controls that show them, and the panels whose controls are copied onto another panel.
    /// </summary>
    public static partial class TempTables
    {
        /// <summary>
        /// The text of the list item that stands for a stored value whose list entry is no longer active.
        /// </summary>
        public const string NoneActiveItem = "Nem Aktív elem";
    }
}
