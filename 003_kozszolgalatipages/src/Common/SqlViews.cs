using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Common
{
    /// <summary>A column of a query's first row and the control that shows it.</summary>
    public class FieldControlPeer
    {
        public readonly Control Control;
        public readonly string Field;

        public FieldControlPeer(Control control, string field)
        {
            Control = control;
            Field = field;
        }

        public FieldControlPeer(string field, Control control) : this(control, field) { }
    }

    /// <summary>Queries whose first row fills a page's controls.</summary>
    public static class SqlViews
    {
        /// <summary>
        /// Runs sql with its {0} as the parameter @ID (holding id), and writes each peer's column of
        /// the first row into its control: a list selects the value, any other control gets it as
        /// its text. Without a row, or for a NULL, the control gets an empty text.
        /// </summary>
        public static void fillSqlFieldsToControl(SqlConnection con, string sql, string id, params FieldControlPeer[] peers)
        {
            DataRow row = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, String.Format(sql, "@ID"),
                new SqlParameter[] { new SqlParameter("@ID", (object)id ?? DBNull.Value) });
            foreach (FieldControlPeer peer in peers)
            {
                string value = row == null || row[peer.Field] == DBNull.Value ? String.Empty : row[peer.Field].ToString();
                if (peer.Control is ListControl)
                    ((ListControl)peer.Control).SelectedValue = value;
                else if (peer.Control is ITextControl)
                    ((ITextControl)peer.Control).Text = value;
                else
                    peer.Control.GetType().GetProperty("Text").SetValue(peer.Control, value, null);
            }
        }
    }
}
