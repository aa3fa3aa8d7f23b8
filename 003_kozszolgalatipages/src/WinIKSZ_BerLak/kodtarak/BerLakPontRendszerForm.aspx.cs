/*
 * Edits BerLakPontRendszer rows through the master page's shared filter grid. After a row is
 * selected, the page checks InputTextAzonosito. If it holds text, the group, name and active
 * fields are disabled, and InputTextAzonosito and the delete controls are hidden. Rows with an
 * empty value stay fully editable. A new record hides InputTextAzonosito and starts with the
 * active box checked.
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
    public partial class BerlakPontRendszerForm : Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                
                dataSourceCharge();

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();

                    dataSourceCharge(con);
                }
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakPontRendszer", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            MyMasterControl.getNewButton().Click += OnNew;
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;

            Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }

        void OnSelect(object sender, EventArgs e)
        {
            AzonositoTrigger(string.IsNullOrEmpty(InputTextAzonosito.Text));
        }

        /// <summary>
        /// One chained assignment gives all six properties the value Bemenet. For example, false
        /// disables the three inputs and hides InputTextAzonosito and both delete controls.
        /// </summary>
        void AzonositoTrigger(bool Bemenet)
        {
            InputDropDownGroupID.Enabled = InputTextMegnevezes.Enabled = GraphicalCheckBoxActiv.Enabled = InputTextAzonosito.Visible = MyMasterControl.getLblMaster_DeleteButton().Visible = MyMasterControl.getDeleteButton().Visible = Bemenet;
        }

        /// <summary>
        /// Loads every BerLakJogcimGroup row, with no Aktiv filter, sorted by MEGNEVEZES.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable syncJogCsoport = DBFuncs.getValueFromSqlCon<DataTable>(con,
                "SELECT MEGNEVEZES,ID FROM BerLakJogcimGroup ORDER BY MEGNEVEZES");

            InputDropDownGroupID.loadFromDataTable(syncJogCsoport, true, "");
        }

        private void dataSourceCharge()
        {

        }

        /// <summary>
        /// The next row selection makes InputTextAzonosito visible again only if its text is empty.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            InputTextAzonosito.Visible = false;
            GraphicalCheckBoxActiv.Checked = true;
        }
    }
}
