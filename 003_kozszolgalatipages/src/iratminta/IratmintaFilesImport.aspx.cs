/*
 * Fills the Iratminta table's template texts from files when Start is clicked. Each row, read in
 * IratmintaID order, looks for its IratmintaFileName under temp\iratminta in the application
 * folder. If the file exists, its whole text goes into that row's Iratminta column and the name is
 * added to the result. Rows whose Iratminta is still null are then deleted, so a row with no file
 * and no earlier text is removed.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Data;

namespace kozszolgalati.pages.iratminta
{
    public partial class IratmintaFilesImport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every load, including the postback that raises the click.
            Start.Click += Start_Click;
        }

        void Start_Click(object sender, EventArgs e)
        {
            string path = this.Page.Request.PhysicalApplicationPath + @"\temp\iratminta\";
            // The connection string's name comes from the session, so that session value must
            // already be set.
            SqlConnection con1 = new SqlConnection(ConfigurationManager.ConnectionStrings[Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString);
            con1.Open();
            DataRowCollection drs = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con1, "select * from Iratminta order by IratmintaID",null,null,true);
            foreach(DataRow dr in drs)
            {
                if (File.Exists(path + dr["IratmintaFileName"].ToString()))
                {
                    string txt = File.ReadAllText(path + dr["IratmintaFileName"].ToString());
                    string query = "update Iratminta set Iratminta=@Iratminta where IratmintaID = @IratmintaID";
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        new SqlParameter("@Iratminta", txt),
                        new SqlParameter("@IratmintaID", dr["IratmintaID"])
                    };
                    Fuggvenyek.DBFuncs.execSqlcon(con1, query, parameters, CommandType.Text, null, 0);
                    Result.Text += dr["IratmintaFileName"].ToString() + "<br/>";
                }
            }
            Fuggvenyek.DBFuncs.execSqlcon(con1, "delete iratminta where Iratminta is null");
            Result.Text += "--VÉGE--\r" ;
            con1.Close();
        }
    }
}
