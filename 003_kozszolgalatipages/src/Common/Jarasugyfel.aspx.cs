/*
 * Lists active clients (SzeUgyfel with their address view) read-only in a filterable grid. On
 * first load the query reads only the connection's database; on postback it builds one select per
 * database listed by the Databases control, joined with UNION. Each row carries the database's
 * display name as a literal, both as dbname and as a prefix of UgyfelID. The SQL goes into the
 * grid data source's first select parameter and is then handed to the master page, which sets up
 * the grid; new, edit and delete buttons stay hidden.
 */
using kozszolgalati.pages.reg;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.Common.Atkoltoztetes;

namespace kozszolgalati.pages.Common
{
    public partial class Jarasugyfel : System.Web.UI.Page
    {

        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            Fuggvenyek f = new Fuggvenyek();

            setPageItemsVisible();

            Databases.myInit(WinIKSZ_Penzugy.JarasEgyszUtalas.SESSION_REGISTRATION_DATA, true, null);

            String sqlCommand = "";

            DataTable dt = Databases.getDatabase();
            
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatMegjelenito, null, TabContainer2);

                sqlCommand = setsqlcommand(0);
            }
            else
            {
                // On postback the row count picks the branch: zero rows falls back to the
                // single-database query, any other count unions over every listed database.
                sqlCommand = setsqlcommand(dt.Rows.Count);
            }


            // The query travels as the default value of the data source's first select parameter,
            // which replaceParInSqlCommand then processes.
            SzukitoControlMaster.DsMaster.SelectParameters[0].DefaultValue = sqlCommand;
            Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);

            string SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand;


            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, 
                PanelAdatok,"SzeUgyfel", "sze.UgyfelID", SzukitoControlMaster.DsMaster, IsPostBack, null);
            // Runs on every request, postbacks included, after the master page setup.
            SzukitoControlMaster.Grid.Columns[0].Visible = false;
        }

        private void setPageItemsVisible()
        {
            MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;
        }


        /// <summary>
        /// sq of 0 builds the query for the current registration's display name; any other value
        /// builds one select per row of the Databases table. Example: rows A and B give "select 'A'
        /// ... FROM A..SzeUgyfel ... UNION select 'B' ... FROM B..SzeUgyfel ...". UNION drops
        /// identical rows, but rows from different databases differ in dbname.
        /// </summary>
        private string setsqlcommand(int sq)
        {
            string sqlCommand = "";

            if (sq == 0)
            {

                string database_name = reg.Reg.getCurrentReg(this.Page).getdatabase_name();
                

                string fullNev = reg.Reg.getCurrentReg(this.Page).getFullNev();

                if(fullNev.Length > 0)
                {
                    // The name is quoted as an SQL literal with embedded quotes doubled, e.g.
                    // O'Neil becomes 'O''Neil'. An empty name becomes an empty literal.
                    fullNev = $"'{fullNev.Replace("'", "''")}' ";
                }
                else
                {
                    fullNev = "'' ";
                }

                // No database prefix, so this select runs in the connection's database; UgyfelID
                // becomes the name literal concatenated with dbo.SzamFeltoltes(u.UgyfelID,8).
                sqlCommand = $@"select {fullNev} AS dbname ,   {fullNev}+dbo.SzamFeltoltes(u.UgyfelID,8) as UgyfelID,u.UgyfelNev,dbo.LongYearMonthDay2(u.SzulIdo) as SzulIdo,u.AnyjaNeve,  u.TAJSzam, u.HalmozottanHatranyos,    uc.Utca  as KozteruletNev,          uc.Hazszam, uc.Telepules as TelepulesNev  FROM SzeUgyfel as u     LEFT OUTER JOIN SzeUgyfelCimView uc ON (u.UgyfelID = uc.SzeUgyfelID)  where  u.Aktiv=1" ;
               
            }
            else
            {
                DataTable dataTableDatabase = Databases.getDatabase();
                if (dataTableDatabase != null && dataTableDatabase.Rows.Count > 0)
                {
                    foreach (DataRow row in dataTableDatabase.Rows)
                    {
                        // The database name is placed unquoted into a three-part name such as
                        // Name..SzeUgyfel, where the empty middle part takes the default schema.
                        String database_name = row["DatabaseName"].ToString();

                        string fullNev = row["Name"].ToString();

                        if (fullNev.Length > 0)
                        {
                            fullNev = $"'{fullNev.Replace("'", "''")}' ";
                        }
                        else
                        {
                            fullNev = "'' ";
                        }

                        // UNION goes only between selects, never before the first one.
                        if (sqlCommand != "")
                        {
                            sqlCommand += " UNION ";
                        }

                        sqlCommand += $@"select {fullNev} AS dbname ,   {fullNev}+dbo.SzamFeltoltes(u.UgyfelID,8) as UgyfelID,u.UgyfelNev,dbo.LongYearMonthDay2(u.SzulIdo) as SzulIdo,u.AnyjaNeve,  u.TAJSzam, u.HalmozottanHatranyos,    uc.Utca  as KozteruletNev,          uc.Hazszam, uc.Telepules as TelepulesNev  FROM {database_name}..SzeUgyfel as u     LEFT OUTER JOIN {database_name}..SzeUgyfelCimView uc ON (u.UgyfelID = uc.SzeUgyfelID)  where  u.Aktiv=1";

                    }
                }                
            }

            return sqlCommand;
        }


        
    }
}
