/*
 * Edits LogField rows, each naming a table, a field and a page, inside the master page's shared
 * grid-and-detail layout. Page_Load wires the grid, data source and detail panel through the
 * master page, then replaces the master control's default new, edit and delete handlers with the
 * ones here. New and edit first run LogFieldSaveEllenorzes and save only when no other row has the
 * same table, field and page. Delete keeps the row and clears its ToLog flag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.LogData
{
    public partial class LogFieldEditor : Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Filters the list's data source by the current module ID taken from the master page.
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = MyMasterPage.getModulID().ToString();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, tbcLogFieldData, PanelAdatok, "LogField", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            ((TextBox)TextBoxDBModulID).Text = MyMasterPage.getModulID().ToString();

            // Each default handler is disabled and replaced by this page's handler. This wiring
            // runs on every request, postbacks included, because ASP.NET does not keep event
            // subscriptions between requests.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += LogFieldEditorNewPost_Click;
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += LogFieldEditorEditPost_Click;
            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += LogFieldEditorDelete_Click;

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(null, null, null);
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when another LogField row already has the same TableName, FieldName and
        /// ToLogASPX. The selected row's own ID is excluded, so saving an unchanged record passes.
        /// With no selection, the ID is compared with an empty literal, as for a new record. If no
        /// row matches, the subquery gives NULL and the CASE yields '0', i.e. false.
        /// </summary>
        private bool LogFieldSaveEllenorzes()
        {
            return DBFuncs.getValueFromSql<string>(String.Format(@"SELECT CASE WHEN (
                        SELECT TOP 1 1 
                        FROM LogField AS LF 
                        WHERE 
                            LF.ID <> {0}
	                        AND LF.TableName LIKE '{1}'
                            AND LF.FieldName LIKE '{2}'
                            AND LF.ToLogASPX LIKE '{3}'
                    ) = 1 THEN '1' ELSE '0' END AS VanNincs",
                MyMasterControl.getSelectedID() == null ? "''" : MyMasterControl.getSelectedID(),
                SqlText(InputTextTableName.Text),
                SqlText(InputTextFieldName.Text),
                SqlText(InputTextToLogASPX.Text)), null, "VanNincs") == "1" ? true : false;
        }

        private void LogFieldEditorNewPost_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection sqlConn = new SqlConnection(DBFuncs.GetIratmintaConnectionStringByPage(Page)))
            {
                sqlConn.Open();
                if (!LogFieldSaveEllenorzes())
                {
                    MyMasterControl.Post(sqlConn, true, false, null, false);
                }
                else
                {
                    MyMasterPage.setLBLMessage("Már rögzített ilyen mezőt", true);
                }
            }
        }

        private void LogFieldEditorEditPost_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection sqlConn = new SqlConnection(DBFuncs.GetIratmintaConnectionStringByPage(Page)))
            {
                sqlConn.Open();
                if (!LogFieldSaveEllenorzes())
                {
                    MyMasterControl.Edit(sqlConn, true, null, false, null, false);
                }
                else
                {
                    MyMasterPage.setLBLMessage("Már rögzített ilyen mezőt", true);
                }
            }
        }

        /// <summary>
        /// Deleting only sets ToLog to 0 on the selected row, so its settings stay stored. A null
        /// selection becomes DBNull, and then the WHERE matches no row.
        /// </summary>
        private void LogFieldEditorDelete_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection sqlConn = new SqlConnection(DBFuncs.GetIratmintaConnectionStringByPage(Page)))
            {
                sqlConn.Open();
                object selectedID = MyMasterControl.getSelectedID();
                DBFuncs.execSqlcon(sqlConn, "UPDATE [LogField] SET ToLog = 0 WHERE ID = @ID",
                    new SqlParameter[] { new SqlParameter("@ID", selectedID ?? DBNull.Value) },
                    CommandType.Text, null, 0);
                MyMasterControl.Cancel(false, true);
            }
        }
    }
}
