/*
 * Shows stored log entries read-only: the master control's new, edit and delete buttons are
 * hidden, and selecting a grid row fills the detail panel. OnSelect wraps the entry's Event XML in
 * a LogText root, appends the Event XML of its child log rows, shows the formatted text and reads
 * it into a DataSet. CollectTables sorts the inferred tables by column count into Leaf, Temp and
 * DirectMessage items. OnSelect turns these items into a TreeView under one root, and AddLeaf
 * builds the node for a single value with its old and new values.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Linq;
using System.Data;
using System.IO;
using System.Security.Policy;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data.SqlClient;

namespace kozszolgalati.pages.LogData
{
    public partial class LogView : Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Pairs each displayed event type label with the code stored for it.
        /// </summary>
        private static readonly string[,] LogAllapot = { { "Rögzítés", "1" }, { "Módosítás", "2" }, { "Törlés", "3" } };

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterControl.ButtonNewVisible = false;
            MyMasterControl.ButtonEditVisible = false;

            // Only users in the Admin role see the formatted raw XML box.
            InputTextSimpleEvent.Visible = Context.User.IsInRole("Admin");

            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = MyMasterPage.getModulID().ToString();

            if (Request.QueryString["MultiForignKey"] != null && Request.QueryString["MultiForignKey"] != "")
            {
                // The query string value is wrapped in single quotes with its inner quotes
                // doubled, so the parameter carries a ready quoted SQL literal, e.g. ab'c becomes
                // 'ab''c'.
                SzukitoControlMaster.DsMaster.SelectParameters["MultiForignKey"].DefaultValue = "'" + Request.QueryString["MultiForignKey"].Replace("'", "''") + "'";
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, tbcLogData, PanelAdatok, "LOG", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Attached on every load because event subscriptions are not kept across requests.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnSelect);
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatMegjelenito, null, null);
            }
        }

        /// <summary>
        /// Opens the page that edits the LogField rows.
        /// </summary>
        protected void ibtnLogField_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("~/pages/LogData/LogFieldEditor.aspx");
        }

        /// <summary>
        /// Common shape of the items CollectTables returns; each item holds one table read from the
        /// log XML.
        /// </summary>
        private interface LogItems
        {
            DataTable Fields { get; set; }
        }
        private class Leaf : LogItems
        {
            private DataTable fields;
            public DataTable Fields
            {
                get { return fields; }
                set { fields = value; }
            }
        }

        /// <summary>
        /// Holds a two-column parent table together with the four-column child tables linked to it.
        /// Add wraps each child table in a Leaf and creates the list on first use.
        /// </summary>
        private class Temp : LogItems
        {
            private DataTable fields;
            private List<Leaf> leafs;

            public DataTable Fields
            {
                get { return fields; }
                set { fields = value; }
            }

            public List<Leaf> Leafs
            {
                get { return leafs; }
                set { leafs = value; }
            }

            public void Add(DataTable item)
            {
                if (leafs == null)
                {
                    leafs = new List<Leaf>();
                }
                leafs.Add(new Leaf() { Fields = item });
            }

        }

        private class DirectMessage : LogItems
        {
            private DataTable fields;
            public DataTable Fields
            {
                get { return fields; }
                set { fields = value; }
            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            InputTextSimpleEventType.Text = LogAllapot.GetValue(((TextBox)TextBoxDBEventType).Text, "");
            string strXmlLogData = InputTextEvent.Text;
            // Entries not already rooted in LogText are wrapped, so the XML has a single root that
            // can take the child events and be read by ReadXml.
            if (!strXmlLogData.StartsWith("<LogText>", StringComparison.Ordinal))
            {
                strXmlLogData = String.Format("<LogText>{0}</LogText>", strXmlLogData);
            }

            // Child entries are the log rows whose ParentID equals the selected row's ID.
            string strSqlChildEvents = "SELECT Event FROM Log WHERE ParentID=" + MyMasterControl.getSelectedID();
            using (SqlConnection connAdatbazis = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!connAdatbazis.State.Equals(ConnectionState.Open))
                {
                    connAdatbazis.Open();
                }
                DataTable logTable = DBFuncs.getValueFromSqlCon<DataTable>(connAdatbazis, strSqlChildEvents);
                if (logTable != null && logTable.Rows.Count > 0)
                {
                    string logEvents = "";
                    foreach (DataRow row in logTable.Rows)
                    {
                        logEvents += row[0].ToString();
                    }
                    // "</LogText>" is 10 characters long, so inserting at Length - 10 puts the
                    // child events just inside the root. For "<LogText><a/></LogText>" (23
                    // characters), they go in at index 13, right after "<a/>".
                    strXmlLogData = strXmlLogData.Insert(strXmlLogData.Length - 10, logEvents);
                }
            }

            InputTextSimpleEvent.Text = strXmlLogData.ToXml(true);

            // The box grows with the content but never drops below 5 rows; 3 lines of XML still
            // give 5 rows.
            int lines = InputTextSimpleEvent.Text.LineCount();
            if (lines < 5)
            {
                lines = 5;
            }
            InputTextSimpleEvent.Rows = lines;


            if (strXmlLogData != string.Empty)
            {
                // An XML declaration is prefixed, and ReadXml infers the tables and columns from
                // the XML's structure, including the columns that link nested elements.
                TextReader tr = new StringReader(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>" + strXmlLogData);
                DataSet ds = new DataSet();
                ds.ReadXml(tr);

                TreeViewValtozasok.Nodes.Clear();

                TreeNode root = new TreeNode("Teljes LOG");
                root.SelectAction = TreeNodeSelectAction.Expand;
                TreeViewValtozasok.Nodes.Add(root);

                List<LogItems> tables = CollectTables(ds);
                foreach (LogItems item in tables)
                {
                    // A Leaf's whole table goes to AddLeaf, which shows only its first row.
                    if (item is Leaf)
                    {
                        AddLeaf(item.Fields, root.ChildNodes);
                    }
                    else if (item is Temp)
                    {
                        DataTable parent = item.Fields;
                        // Each parent row becomes a node named by its first value. Child rows
                        // belong to it when their last column, the linking ID, equals the parent
                        // row's last column, and only child tables with a matching row add a leaf.
                        foreach (DataRow row in parent.Rows)
                        {
                            TreeNode node = new TreeNode(row[0].ToString(), parent.Columns[0].ColumnName);
                            node.SelectAction = TreeNodeSelectAction.Expand;
                            for (int j = 0; j < ((Temp)item).Leafs.Count; j++)
                            {
                                DataTable child = ((Temp)item).Leafs[j].Fields;
                                var foundRows = child.AsEnumerable().Where(childRow => childRow[child.Columns.Count - 1].ToString().Equals(row[parent.Columns.Count - 1].ToString()));
                                if (foundRows != null && foundRows.Count() > 0)
                                {
                                    DataTable rows = foundRows.CopyToDataTable();
                                    AddLeaf(rows, node.ChildNodes);
                                }
                            }
                            root.ChildNodes.Add(node);
                        }

                    }
                    else if (item is DirectMessage)
                    {
                        // A one-column table is shown as a single message node with an error icon,
                        // using the value from its first row.
                        TreeNode node = new TreeNode(item.Fields.Rows[0][0].ToString(), item.Fields.Columns[0].ColumnName);
                        node.ImageUrl = "~/images_elemek/KSZH_ERROR_16_16.png";
                        root.ChildNodes.Add(node);
                    }
                }
                TreeViewValtozasok.DataBind();
            }
        }

        /// <summary>
        /// Classifies each inferred table by column count. Three columns make a Leaf. Two columns
        /// make a Temp, which also collects every four-column table whose fourth column has the
        /// same name as the table's second column. One column makes a DirectMessage. Tables with
        /// any other count are left out, so four-column tables appear only through a parent.
        /// </summary>
        private List<LogItems> CollectTables(DataSet ds)
        {
            List<LogItems> returnList = new List<LogItems>();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Columns.Count == 3)
                {
                    returnList.Add(new Leaf() { Fields = dt });
                }
                else if (dt.Columns.Count == 2)
                {
                    var Temp = new Temp() { Fields = dt };
                    foreach (DataTable item in ds.Tables)
                    {
                        if (item.Columns.Count == 4 && item.Columns[3].ColumnName.Equals(dt.Columns[1].ColumnName))
                        {
                            Temp.Add(item);
                        }
                    }
                    returnList.Add(Temp);

                }
                else if (dt.Columns.Count == 1)
                {
                    returnList.Add(new DirectMessage() { Fields = dt });
                }
            }
            return returnList;
        }

        /// <summary>
        /// Adds one node for the first row of dt, with its first-column value as the text and the
        /// column name as the value. The second and third columns become red "Régi érték" and green
        /// "Új érték" children, each added only when non-empty. E.g. the row (A, "", B) gives node
        /// A with the single child "Új érték: B".
        /// </summary>
        private void AddLeaf(DataTable dt, TreeNodeCollection Nodes)
        {
            TreeNode n = new TreeNode(dt.Rows[0][0].ToString(), dt.Columns[0].ColumnName);
            n.SelectAction = TreeNodeSelectAction.Expand;
            if (dt.Rows[0][1].ToString().Length > 0)
            {
                var aux = new TreeNode("Régi érték: " + dt.Rows[0][1].ToString(), dt.Columns[1].ColumnName);
                aux.ImageUrl = "~/images_elemek/RedBall.png";
                n.ChildNodes.Add(aux);
            }
            if (dt.Rows[0][2].ToString().Length > 0)
            {
                var aux = new TreeNode("Új érték: " + dt.Rows[0][2].ToString(), dt.Columns[2].ColumnName);
                aux.ImageUrl = "~/images_elemek/GreenBall.png";
                n.ChildNodes.Add(aux);
            }
            Nodes.Add(n);
        }
    }

}
