/*
 * Shows a check-box list of databases built from the current Reg's locations, with buttons to
 * check all or none, and returns the checked ones as a DataTable. getDatabases builds the table
 * (Id, Name, DatabaseName, Connection) and caches it in Session. On first load myInit binds that
 * table to the list; on postbacks it reads the table back from Session into dsDatabases. For that
 * reason myInit must run on every request before getDatabase or any lookup by Id. The size
 * properties push pixel sizes onto the list and its panel, and the getJaras and getMainDatabase
 * methods resolve connection strings from configuration through the current Reg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.UserControls
{
    public partial class ChangeDatabase : System.Web.UI.UserControl
    {
        /// <summary>
        /// The table is held only for the current request; myInit fills it again each time.
        /// </summary>
        private DataTable dsDatabases = null;
        private Int32 hossz;
        private Int32 columns;
        private Int32 magas;

        protected void Page_Init(object sender, EventArgs e)
        {

            // The UpdatePanel in this control needs a script manager, so one is added when the
            // page has none.
            ScriptManager manager = ScriptManager.GetCurrent(Page);
            if (manager == null)
            {
                ToolkitScriptManager ToolkitScriptManager1 = new ToolkitScriptManager();
                ToolkitScriptManager1.ID = "scriptHandler";
                ToolkitScriptManager1.EnablePartialRendering = true;
                this.Controls.Add(ToolkitScriptManager1);
            }
            // A binding error is rethrown only when WinIKSZ.IsAdminStatic returns true for the
            // page; otherwise it is swallowed.
            try{this.DataBind();}catch(Exception ex){ if(WinIKSZ.IsAdminStatic(Page))throw ex;}              
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // First-load defaults are a panel height of 132 px and two columns. Hossz is then
                // set to Columns times 200, so two columns give a 400 px wide list, and a Columns
                // value set before load is honoured.
                Magas = 132;
                if (Columns == 0)
                    Columns = 2;
                Hossz = Columns * 200;
            }
            setButtonsProperty();
            
        }

        /// <summary>
        /// On first load a fresh table is bound. Then every item is checked, or, with all false,
        /// only the item matching the current Reg's full name. A given database limits the list to
        /// that database name. On postback only the Session entry under session_name is restored,
        /// and dsDatabases stays null if that entry is missing.
        /// </summary>
        public void myInit(String session_name, Boolean all = true, String database = null)
        {
            
            if (!IsPostBack)
            {                
                CheckBoxListDatabases.DataSourceID = null;
                dsDatabases = getDatabases(Page, session_name, database);
                CheckBoxListDatabases.DataSource = dsDatabases;
                CheckBoxListDatabases.DataBind();
                if (all)
                {
                    foreach (ListItem item in CheckBoxListDatabases.Items)
                    {
                        item.Selected = true;
                    }
                }
                else
                {
                    CheckFixData();
                }
            }
            else
            {                
                
                if (dsDatabases == null)
                    dsDatabases = (Session[session_name] == null) ? null : (DataTable)Session[session_name];
                
            }
        }

        public static DataTable getDatabases(Page page, String session_name ,String database = null)
        {
            


            List<Reg> location_data = Reg.getCurrentReg(page).getLocations_data();

            DataTable table = new DataTable();

            DataColumn col;
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Int32");
            col.ColumnName = "Id";
            col.ReadOnly = true;
            col.Unique = true;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Name";
            col.AutoIncrement = false;
            col.Caption = "Adatbázis nevek";
            col.ReadOnly = false;
            col.Unique = false;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "DatabaseName";
            col.AutoIncrement = false;
            col.Caption = "Adatbázisok";
            col.ReadOnly = false;
            col.Unique = false;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Connection";
            col.AutoIncrement = false;
            col.Caption = "Connection";
            col.ReadOnly = false;
            col.Unique = false;
            table.Columns.Add(col);

            // Entries that are null or have no database name are skipped, and when database is
            // given only an exact name match is kept. Id is the position plus one, not a running
            // count: with names at positions 0 and 2 and an empty name at position 1, the Ids are
            // 1 and 3.
            for (Int32 i = 0; i < location_data.Count; i++)
            {
                if (location_data[i] != null && !String.IsNullOrEmpty(location_data[i].getdatabase_name()) 
                    && (database == null || database.Equals(location_data[i].getdatabase_name()))
                    )
                {
                    DataRow newrow = table.NewRow();
                    newrow[0] = i + 1;
                    newrow[1] = location_data[i].getFullNev();
                    newrow[2] = location_data[i].getdatabase_name();
                    newrow[3] = location_data[i].getConnection();
                    table.Rows.Add(newrow);
                }
            }
            table.AcceptChanges();

            

            // A null session_name builds the table without caching it.
            if (session_name != null)
                page.Session[session_name] = table;
            return table;
        }

        private DataTable actualDatabases(CheckBoxList chk, DataTable table)
        {
            // "1=2" is always false and only seeds the OR chain. With items 1 and 3 checked, the
            // filter becomes "1=2 OR Id=1 OR Id=3"; with none checked, it matches nothing.
            String where = "1=2";
            foreach (ListItem item in chk.Items)
            {
                if (item.Selected)
                {
                    where = where + " OR Id=" + item.Value;
                }
            }

            if (table != null)
            {

                DataRow[] rows = table.Select(where);

                // Both no table and no match give null rather than an empty table, so callers must
                // check for null.
                if (rows == null || rows.Length == 0)
                    return null;

                return rows.CopyToDataTable();
            }
            return null;
        }

        public String getDataBaseName(Int32 nr)
        {
            // The lookup runs against dsDatabases by Id, so myInit must have filled it in this
            // request. An Id with no row makes the [0] index throw.
            return dsDatabases.Select("Id="+nr)[0]["Name"].ToString();
        }

        public String getDataBase(Int32 nr)
        {
            return dsDatabases.Select("Id=" + nr)[0]["DatabaseName"].ToString();
        }
        public String getConnectionString(Int32 nr)
        {
            return dsDatabases.Select("Id=" + nr)[0]["Connection"].ToString();
        }

        public DataTable getDatabase()
        {
            return actualDatabases(CheckBoxListDatabases, dsDatabases);
        }

        [Obsolete("Innen kivenni a Winikszmasterben van egy az egyben átírható mert ugyanaz")]
        public String getJarasDatabase(Boolean must = true)
        {

            // When the Reg has a Jaras connection name, it is looked up in configuration by name.
            // Otherwise must decides: true parses the Reg's general connection as an integer index
            // into ConnectionStrings, and false returns null. Only the Initial Catalog part is
            // returned.
            String connectionName = Reg.getCurrentReg(Page).getJarasConnection();

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            if (!String.IsNullOrEmpty(connectionName))
            {
                builder.ConnectionString = ConfigurationManager.ConnectionStrings[connectionName].ConnectionString;
            }
            else
            {
                if (must) {
                    String connection = Reg.getCurrentReg(Page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(connection)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }

            

            return builder.InitialCatalog;
        }

        /// <summary>
        /// This uses the same resolution as getJarasDatabase but returns the whole connection
        /// string as the builder rebuilds it, not just the catalog.
        /// </summary>
        public String getJarasConnection(Boolean must = true)
        {

            String connectionName = Reg.getCurrentReg(Page).getJarasConnection();

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            if (!String.IsNullOrEmpty(connectionName))
            {
                builder.ConnectionString = ConfigurationManager.ConnectionStrings[connectionName].ConnectionString;
            }
            else
            {
                if (must)
                {
                    String connection = Reg.getCurrentReg(Page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(connection)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }



            return builder.ConnectionString;
        }

        public String getJarasID(String database)
        {


            // The first row whose DatabaseName equals the argument is used, so at least one match
            // is expected. The argument is placed between quotes in the filter expression.
            DataRow[] rows = dsDatabases.Select(String.Format("DatabaseName='{0}'", database));

            return rows[0]["Id"].ToString();

            
        }


        public String getJarasFullName(String database)
        {
            DataRow[] rows = dsDatabases.Select(String.Format("DatabaseName='{0}'", database));

            return rows[0]["Name"].ToString();
        }

        [Obsolete("Innen kivenni a Winikszmasterben van")]
        public String getMainDatabase(Boolean must = true)
        {

            // This uses the same resolution as getJarasDatabase, but it starts from the Reg's main
            // connection name.
            String connectionName = Reg.getCurrentReg(Page).getMainConnection();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            if (!String.IsNullOrEmpty(connectionName))
            {

                builder.ConnectionString = ConfigurationManager.ConnectionStrings[connectionName].ConnectionString;
            }
            else
            {
                if (must)
                {
                    String connection = Reg.getCurrentReg(Page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(connection)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }

            return builder.InitialCatalog;
        }

        public Int32 Hossz
        {
            get
            {
                return hossz;
            }
            set
            {
                hossz = value;
                CheckBoxListDatabases.Width = Unit.Pixel(value);
            }
        }

        public Int32 Columns
        {
            get { return columns; }
            set {
                // Setting Columns also sets the list width through Hossz at 200 px per column, so
                // 3 columns give 600 px.
                columns = value;
                CheckBoxListDatabases.RepeatColumns = value;
                Hossz = value * 200;
            }
        }

        public Int32 Magas
        {
            get { return magas; }
            set
            {
                magas = value;
                PanelDatabases.Height = Unit.Pixel(value);
            }
        }

        public void setEnabled(Boolean enabled)
        {
            // A single chained assignment either enables the list and shows both select buttons,
            // or disables the list and hides both buttons.
            CheckBoxListDatabases.Enabled = ImageButton_DataBaseAll.Visible = ImageButton_DataBaseNone.Visible = enabled;
        }


        /// <summary>
        /// Only the first checked item in list order stays checked: with items 2, 4 and 5 checked,
        /// only 2 remains.
        /// </summary>
        public void setFirstChecked()
        {
            Boolean first = true;
            foreach (ListItem item in CheckBoxListDatabases.Items)
            {
                if (item.Selected)
                {
                    if (first) { first = false; }
                    else
                    {
                        item.Selected = false;
                    }
                }
            }
        }

        public ImageButton Button_DataBaseAll { get{ return ImageButton_DataBaseAll; } }
        public ImageButton Button_DataBaseNone { get { return ImageButton_DataBaseNone; } }

        public void setButtonsProperty() {
            ImageButton_DataBaseAll.ImageUrl = WinIKSZ.Img_Select_28;
            ImageButton_DataBaseAll.ToolTip = WinIKSZ.Img_Select_chk_TEXT;
            ImageButton_DataBaseNone.ImageUrl = WinIKSZ.Img_Select_none_chk;
            ImageButton_DataBaseNone.ToolTip = WinIKSZ.Img_Select_none_chk_TEXT;
        }

        protected void CheckTamALL_Click(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in CheckBoxListDatabases.Items)
            {
                item.Selected = true;
            }
        }

        protected void CheckTamNone_Click(object sender, ImageClickEventArgs e)
        {
            CheckBoxListDatabases.ClearSelection();
        }

        /// <summary>
        /// Every item whose displayed text equals the current Reg's full name is checked and the
        /// rest are unchecked, so a name that appears twice checks more than one item.
        /// </summary>
        private void CheckFixData()
        {
            String nev = Reg.getCurrentReg(Page).getFullNev();

            foreach (ListItem item in CheckBoxListDatabases.Items)
            {
                if (item.Text.Equals(nev))
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }
        }
    }
}
