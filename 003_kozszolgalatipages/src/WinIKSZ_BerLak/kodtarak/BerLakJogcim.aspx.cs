/*
 * Edits BerLakJogcim records and, for the selected one, an Osszeg amount per SzeHaztartasKomfort
 * row, kept in BerLakJogcimBesor. On first load it fills the two drop-downs. Selecting a grid row
 * binds the komfort rows and their current amounts to GridViewTagok and caches that same DataTable
 * in the module's local params. Pressing edit writes the typed amounts back into the cached table
 * and queues it with the master control as a temp operation on BerLakJogcimBesor keyed by
 * JogcimID. A row must therefore have been selected, filling the cache, before edit is pressed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using kozszolgalati.pages.UserControls;
using Fuggvenyek;
using kozszolgalati.Classes;
using BelneDex;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System.Web.Services;
using AjaxControlToolkit;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakJogcim : Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();


            // New and delete are hidden on every request, so this page only edits existing
            // records.
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;
            if (!IsPostBack)
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();

                    DataSourceCharge(con);
                }
            
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakJogcim", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            SzukitoControlMaster.Grid.SelectedIndexChanged += SelectedIndexChanged;
            
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdate;

            if (!IsPostBack)
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

        }

        private void onUpdate(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                try
                {
                    // This must run first. It copies the grid's typed amounts into the cached
                    // table and returns the key it stored the table under, which then names both
                    // the TempControl and its session table.
                    string tableNev = tagAdatokFrissit();
                    TempControl tbContainer = new TempControl
                    {
                        ID = tableNev,
                        SessionDataTableName = tableNev
                    };

                    // The query matches BesorolasSourceCharge's, but it takes JogcimID as the
                    // @JogcimID parameter and has no Aktiv filter. UpdateCommand holds only the
                    // column list JogcimID,KomfortID,Osszeg.
                    SqlDataSource dt = new SqlDataSource()
                    {
                        SelectCommand = $@"SELECT BE.ID, KO.MEGNEVEZES, BE.Osszeg, @JogcimID AS JogcimID, KO.ID AS KomfortID
                                        FROM SzeHaztartasKomfort KO
                                        LEFT OUTER JOIN BerLakJogcimBesor BE ON KO.ID = BE.KomfortID AND BE.JogcimID = @JogcimID
                                        WHERE 1=1 ORDER BY Megnevezes",
                        UpdateCommand = "JogcimID,KomfortID,Osszeg"
                    };

                    // The selected grid value becomes the foreign key. With no row selected,
                    // SelectedValue is null, ToString throws, and the catch below reports it.
                    MyMasterControl.putListTempTable(new TempOperation(tableNev, tbContainer, dt, "BerLakJogcimBesor", "JogcimID", "ID",
                    MyMasterPage, false, SzukitoControlMaster.Grid.SelectedValue.ToString()));

                    // The success message is set only if queuing the temp operation and Edit(true)
                    // both finished without throwing.
                    MyMasterControl.Edit(true);
                    MyMasterPage.setLBLMessage(Constants.SIKERES_MENTES, false);
                }
                catch (Exception ex)
                {
                    // Any failure, including a parse error from an amount box, is shown on the
                    // exception label instead of propagating.
                    MyMasterPage.SetExceptionLabel(ex, null);
                }
            }
        }

        /// <summary>
        /// Copies each GridViewTagok row's TextBoxDij text into the Osszeg column of the cached
        /// table by position: grid row i updates table row i. Both must therefore have the same
        /// count and order, which holds because BesorolasSourceCharge binds and caches the same
        /// table.
        /// </summary>
        protected string tagAdatokFrissit()
        {
            DataTable tagList = ServerVariables.Store.getLocalParams<DataTable>(this.Page, "", MyMasterPage.getModulID().ToString());
            int i = 0;
            foreach (GridViewRow item in GridViewTagok.Rows)
            {
                TextBox Dij = (TextBox)item.FindControl("TextBoxDij");

                // An empty box stores 0, and "1500" stores 1500.0. double.Parse uses the current
                // culture and throws on text it cannot read.
                double p = Dij.Text.Length > 0 ? double.Parse(Dij.Text) : 0;
                tagList.Rows[i]["Osszeg"] = p;
                i++;
            }
            // The key returned by storeLocalParams is what onUpdate uses as the temp table name.
            return ServerVariables.Store.storeLocalParams<DataTable>(this.Page, "", MyMasterPage.getModulID().ToString(), tagList);
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();

                BesorolasSourceCharge(con, SzukitoControlMaster.Grid.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Loads the SzeHaztartasKomfort rows with Aktiv=1, left-joined to their BerLakJogcimBesor
        /// row for this JogcimID. Komfort rows without an amount yet come back with null BE.ID and
        /// Osszeg. ForeignKeyID is written straight into the SQL text.
        /// </summary>
        private void BesorolasSourceCharge(SqlConnection con, string ForeignKeyID)
        {
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                $@"SELECT BE.ID, KO.MEGNEVEZES, BE.Osszeg, {ForeignKeyID} AS JogcimID, KO.ID AS KomfortID
                        FROM SzeHaztartasKomfort KO
                        LEFT OUTER JOIN BerLakJogcimBesor BE ON KO.ID = BE.KomfortID AND BE.JogcimID = {ForeignKeyID}
                        WHERE 1=1 AND Aktiv=1 ORDER BY Megnevezes");

            GridViewTagok.DataSource = dt;
            GridViewTagok.DataBind();

            // The table is cached under the module ID so that tagAdatokFrissit can later update it
            // row by row in the same order.
            ServerVariables.Store.storeLocalParams<DataTable>(this.Page, "", MyMasterPage.getModulID().ToString(), dt);
        }

        /// <summary>
        /// Loads every BerLakSzamolasiMod row, but only the Aktiv=1 BerLakJogcimGroup rows, each
        /// sorted by Megnevezes.
        /// </summary>
        private void DataSourceCharge(SqlConnection con)
        {
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                $@"SELECT MEGNEVEZES,ID FROM BerLakSzamolasiMod ORDER BY Megnevezes");

            InputDropDownSzamolasmodID.loadFromDataTable(dt, true, "");

            DataTable dtGroup = DBFuncs.getValueFromSqlCon<DataTable>(con,
                $@"SELECT MEGNEVEZES,ID FROM BerLakJogcimGroup WHERE Aktiv=1 ORDER BY Megnevezes");

            InputDropDownSimpleGroupID.loadFromDataTable(dtGroup, true);
        }
    }
}
