/*
 * Maintains table "KedvOsszeg", keyed by KedvOsszegID. On the first request it sizes the controls,
 * makes sure a currency ID is held in the per-module store, and fills InputDropDownAfaKulcsID from
 * table afakulcs. If no currency ID is stored yet, it reads the default row of table penznem.
 * Pressing New pre-fills today's date, the fixed IDs 2 and 1, the current user and the stored
 * currency.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    //oregsegi rendszeres ellatas kodtábla 
    public partial class Oregsegi : System.Web.UI.Page
    {
        #region Declaration
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(con.State == ConnectionState.Open))
                    {
                        con.Open();
                    }
                    datasourceCharge(con);
                }
            }
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "KedvOsszeg", "KedvOsszegID", 
                SzukitoControlMaster.DsMaster, IsPostBack , ImageButtonReturn);
            MyMasterControl.getNewButton().Click += OnNew;
        }
        /// <summary>
        /// Runs on the New button's Click, which is attached at the end of every Page_Load.
        /// </summary>
        protected void OnNew(object sender, System.EventArgs e)
        {
            // The format yyyy.MM.dd gives a four-digit year, then month and day, separated by
            // dots.
            InputDateKezdete.Text = DateTime.Now.ToString("yyyy.MM.dd");
            TextBoxDBMEgysegID.Text = 2.ToString() ?? "";
            TextBoxDBKedvValtozoID.Text = 1.ToString() ?? "";
            TextBoxDBRogzitoID.Text = MyMasterPage.getUser();
            // 241019 penznem store
            string penznem = kozszolgalati.Classes.ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            // An empty store leaves TextBoxDBPenznem with whatever it held before.
            if (!String.IsNullOrEmpty(penznem))
            {
                TextBoxDBPenznem.Text = penznem;
            }
        }
        /// <summary>
        /// Expects an open connection. Page_Load calls it only on the first request, inside its
        /// using block.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {
            // Takes one penznemid from a row flagged default=1; the brackets are needed because
            // default is a reserved word in T-SQL.
            string queryPenznem = string.Format(@"SELECT TOP 1 penznemid FROM penznem WHERE [default]=1");
            //PENZNEM  egy storeból 
            // 241019 penznem store
            String PenznemGuid = kozszolgalati.Classes.ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            // 241019 penznem store
            if (String.IsNullOrEmpty(PenznemGuid)){
                // When the store has nothing for this module, the database value is stored as a
                // string under the module ID, so that later New clicks can read it.
                int Penznem2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, queryPenznem, null, "penznemid", false, null, 0);
                kozszolgalati.Classes.ServerVariables.Store.storePenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString(), Penznem2.ToString());
            } 
            //AFA dropdownlist
            string query = string.Format(@"
                    SELECT BJ.megnevezes,BJ.afakulcsid
                    FROM afakulcs BJ
                    WHERE 1=1 ORDER BY megnevezes");
            // The condition 1=1 filters nothing, so every afakulcs row is loaded, ordered by
            // megnevezes.
            DataTable Afalist = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                con, query, null, null, null, null, 0);
            InputDropDownAfaKulcsID.loadFromDataTable(Afalist, false, "");
        }

    }
}
